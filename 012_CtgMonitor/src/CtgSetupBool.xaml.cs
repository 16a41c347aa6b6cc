/*
 * A labelled checkbox whose Caption and Value are dependency properties, mirrored into the Label1
 * text and the BoolCtrl checkbox. Changes arriving through the property system are routed by
 * OnPropertyChanged back into the CLR setters, which update the visuals; a checkbox change stores
 * the new state in Value and then raises ValueChanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;


namespace CtgMonitor
{
    public partial class CtgSetupBool : UserControl
    {
        public CtgSetupBool()
        {
            InitializeComponent();
        }

        public event Action<CtgSetupBool, bool> ValueChanged;

        public static DependencyProperty CaptionProperty =
            DependencyProperty.Register("Caption", typeof(string), typeof(CtgSetupBool),
                        new FrameworkPropertyMetadata("Slider", new PropertyChangedCallback(OnPropertyChanged)));
        public static DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(bool), typeof(CtgSetupBool),
                        new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnPropertyChanged)));

        /// <summary>
        /// The setter's own SetValue stores an equal value, which the property system treats as no
        /// change, so this callback does not recurse. The registered defaults never pass through
        /// here, so they are not pushed into Label1 or BoolCtrl.
        /// </summary>
        private static void OnPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            CtgSetupBool ctrl = sender as CtgSetupBool;

            if (e.Property == CaptionProperty)
            {
                ctrl.Caption = (string)e.NewValue;
            }
            
            if (e.Property == ValueProperty)
            {
                ctrl.Value = (bool)e.NewValue;
            }
        }

        public string Caption
        {
            get { return (string)GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); this.Label1.Text = value; }
        }
        public bool Value
        {
            get { return (bool)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); this.BoolCtrl.IsChecked = value; }
        }

        /// <summary>
        /// Value is updated before the event is raised, so subscribers that read Value see the new
        /// state.
        /// </summary>
        private void CheckedBoxChanged(object sender, RoutedEventArgs e)
        {
            bool val = BoolCtrl.IsChecked.Value;
            this.Value = val;
            if (ValueChanged != null)
            {
                ValueChanged(this, val);
            }
        }
    }
}
