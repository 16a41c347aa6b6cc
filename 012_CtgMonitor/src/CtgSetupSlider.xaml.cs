/*
 * Labelled slider with a companion text box. Its Caption, MinValue, MaxValue, Value and Step are
 * dependency properties mirrored into Label1, Slider1 and TextBox1. Every set of Value clamps it
 * to the range and writes it to both the text box, in invariant format, and the slider. Slider
 * moves, mouse-wheel steps and text typed into the box all end in the Value setter. Changes of
 * Slider1 are reported to ValueChanged subscribers.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace CtgMonitor
{
    /// <summary>
    /// Interaction logic for CtgSetupSlider.xaml
    /// </summary>
    public partial class CtgSetupSlider : UserControl
    {
        public static DependencyProperty CaptionProperty =
        DependencyProperty.Register("Caption", typeof(string), typeof(CtgSetupSlider),
            new FrameworkPropertyMetadata("Slider", new PropertyChangedCallback(OnPropertyChanged)));
        /// <summary>
        /// Until MinValue and MaxValue are set, the range is the whole double range, so the clamp
        /// in the Value setter changes nothing.
        /// </summary>
        public static DependencyProperty MinProperty =
            DependencyProperty.Register("MinValue", typeof(double), typeof(CtgSetupSlider),
                new FrameworkPropertyMetadata(Double.MinValue, new PropertyChangedCallback(OnPropertyChanged)));
        public static DependencyProperty MaxProperty =
            DependencyProperty.Register("MaxValue", typeof(double), typeof(CtgSetupSlider),
                new FrameworkPropertyMetadata(Double.MaxValue, new PropertyChangedCallback(OnPropertyChanged)));
        /// <summary>
        /// Value and Step default to NaN. NaN fails both range comparisons in the Value setter, so
        /// it passes the clamp unchanged.
        /// </summary>
        public static DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(double), typeof(CtgSetupSlider),
                new FrameworkPropertyMetadata(Double.NaN, new PropertyChangedCallback(OnPropertyChanged)));
        public static DependencyProperty StepProperty =
            DependencyProperty.Register("Step", typeof(double), typeof(CtgSetupSlider),
                new FrameworkPropertyMetadata(Double.NaN, new PropertyChangedCallback(OnPropertyChanged)));

        private Action<CtgSetupSlider, double> ValueChangedDelegate;

        public CtgSetupSlider()
        {
            InitializeComponent();
            // With snapping on, Slider1 snaps to the ticks added through AddTick. While Ticks is
            // empty, it snaps to steps of TickFrequency, which is a tenth of Step.
            this.Slider1.IsSnapToTickEnabled = true;
        }

        public event Action<CtgSetupSlider, double> ValueChanged
        {
            add
            {
                this.ValueChangedDelegate += value;
            }
            remove
            {
                this.ValueChangedDelegate -= value;
            }
        }

        public void AddTick(double aTick)
        {
            this.Slider1.Ticks.Add(aTick);
        }

        /// <summary>
        /// Routes changes made through the property system, such as XAML bindings, into the CLR
        /// setters so the inner controls follow. When a setter then calls SetValue with the same
        /// value, no second callback is raised, which ends the round trip.
        /// </summary>
        private static void OnPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            CtgSetupSlider slider = sender as CtgSetupSlider;
            if (e.Property == CtgSetupSlider.CaptionProperty)
            {
                slider.Caption = (string)e.NewValue;
            }
            if (e.Property == CtgSetupSlider.MinProperty)
            {
                slider.MinValue = (double)e.NewValue;
            }
            if (e.Property == CtgSetupSlider.MaxProperty)
            {
                slider.MaxValue = (double)e.NewValue;
            }
            if (e.Property == CtgSetupSlider.ValueProperty)
            {
                slider.Value = (double)e.NewValue;
            }
            if (e.Property == CtgSetupSlider.StepProperty)
            {
                slider.Step = (double)e.NewValue;
            }
        }

        public string Caption
        {
            get
            {
                return (string)this.GetValue(CtgSetupSlider.CaptionProperty);
            }
            set
            {
                this.SetValue(CtgSetupSlider.CaptionProperty, value);
                this.Label1.Text = value;
            }
        }

        public double MinValue
        {
            get
            {
                return (double)this.GetValue(CtgSetupSlider.MinProperty);
            }
            set
            {
                this.SetValue(CtgSetupSlider.MinProperty, value);
                this.Slider1.Minimum = value;
            }
        }

        public double MaxValue
        {
            get
            {
                return (double)this.GetValue(CtgSetupSlider.MaxProperty);
            }
            set
            {
                this.SetValue(CtgSetupSlider.MaxProperty, value);
                this.Slider1.Maximum = value;
            }
        }

        public double Value
        {
            get
            {
                return (double)this.GetValue(CtgSetupSlider.ValueProperty);
            }
            set
            {
                // Clamp example: with MinValue 0 and MaxValue 10, setting 12 stores 10 and shows
                // "10" in TextBox1.
                double v = value;
                if (v < this.MinValue)
                {
                    v = this.MinValue;
                }
                else if (v > this.MaxValue)
                {
                    v = this.MaxValue;
                }
                this.SetValue(CtgSetupSlider.ValueProperty, v);
                // Invariant formatting always uses a dot as the decimal separator, so 2.5 shows as
                // "2.5". The en-US parse in UpdateTextBoxValue reads this back.
                TextBox1.Text = v.ToString(CultureInfo.InvariantCulture);
                this.Slider1.Value = v;
            }
        }

        public double Step
        {
            get
            {
                return (double)this.GetValue(CtgSetupSlider.StepProperty);
            }
            set
            {
                // Example: a Step of 5 gives LargeChange 5, SmallChange 0.5 and TickFrequency 0.5.
                // Snapping then lands on half units unless explicit ticks exist.
                this.SetValue(CtgSetupSlider.StepProperty, value);
                this.Slider1.LargeChange = value;
                this.Slider1.SmallChange = value / 10;
                this.Slider1.TickFrequency = value / 10;
            }
        }

        /// <summary>
        /// Passes the slider's value through the Value setter, which clamps it and updates the text
        /// box, then notifies subscribers with that value.
        /// </summary>
        private void Slider1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            double newValue = Slider1.Value;
            this.Value = newValue;

            if (ValueChangedDelegate != null)
            {
                ValueChangedDelegate(this, newValue);
            }
        }

        /// <summary>
        /// Each wheel event moves Value by one Step: up for a positive Delta, down for a negative
        /// one. A zero Delta changes nothing, and the setter clamps the result.
        /// </summary>
        private void Slider1_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (e.Delta > 0)
            {
                this.Value += this.Step;
            }
            else if (e.Delta < 0)
            {
                this.Value -= this.Step;
            }
        }

        /// <summary>
        /// Commits typed text by trying en-US first and sv-SE second. "1.5" parses as 1.5 in en-US.
        /// "1,5" fails in en-US because NumberStyles.Float allows no group separator, then parses
        /// as 1.5 in sv-SE.
        /// </summary>
        private void UpdateTextBoxValue()
        {
            CultureInfo swedish = new CultureInfo("sv-SE");
            CultureInfo english = new CultureInfo("en-US");
            double result;
            if (double.TryParse(TextBox1.Text, NumberStyles.Float, english, out result))
            {
                // First try parsing with english culture
                Value = result;
            }
            else if (double.TryParse(TextBox1.Text, NumberStyles.Float, swedish, out result))
            {
                // Then with swedish
                Value = result;
            }
            else
            {
                // For unparsable text, assigning the current value back rewrites TextBox1 with it,
                // which discards the typed text.
                Value = Value;
            }
        }

        private void TextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Only Return commits typed text. Other keys leave the box as typed until it loses
            // focus.
            switch (e.Key)
            {
                case Key.Return:
                    UpdateTextBoxValue();
                    break;

                default:
                    break;
            }
        }

        private void TextBox1_LostFocus(object sender, RoutedEventArgs e)
        {
            UpdateTextBoxValue();
        }
    }
}
