/*
 * A speaker button whose popup changes a volume from 0 to 9, by slider or by step buttons, and
 * toggles mute. Each assignment to Volume, Mute or DisplayStyle runs UpdateControls, which pushes
 * the state to the icon, slider, mute box and readout; VolumeChanged and MuteChanged are raised
 * from the slider and mute handlers. The Touch methods take a hit-test result and a screen point
 * and walk from the hit element up the visual tree to find which part was touched. TouchDown can
 * arm a slider drag that TouchMove follows and TouchUp ends.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace CtgMonitor
{
    /// <summary>
    /// Interaction logic for VolumeButton.xaml
    /// </summary>
    public partial class VolumeButton : UserControl
    {
        public enum VolumeStyle { Slider, Buttons };
        private int volume_ = 0;
        private string caption_;
        private bool mute_;
        private VolumeStyle style_ = VolumeStyle.Slider;
        /// <summary>
        /// Set by TouchDown only when the touch lands on the current level; TouchMove drags only
        /// while it is set.
        /// </summary>
        private bool sliderGrabbed_;

        public VolumeStyle DisplayStyle { get { return style_; } set { style_ = value; UpdateControls(); } }
        /// <summary>
        /// Must be set before any Volume, Mute or DisplayStyle assignment, because UpdateControls
        /// builds a BitmapImage from these and BitmapImage rejects a null Uri.
        /// </summary>
        public Uri SoundOnImage { get; set; }
        public Uri SoundOffImage { get; set; }
        /// <summary>
        /// Clamps instead of rejecting: 12 becomes 9 and -3 becomes 0, so AdjustVolume can step
        /// past either end without leaving the range.
        /// </summary>
        public int Volume { get { return volume_; } set
            {
                if (value >= 10)
                {
                    value = 9;
                }
                if (value < 0)
                {
                    value = 0;
                }
                volume_ = value; UpdateControls();
            }
        }
        public bool Mute { get { return mute_; } set { mute_ = value; UpdateControls(); } }
        public string Caption { get { return caption_; } set { caption_ = value; caption.Text = value; } }

        public VolumeButton()
        {
            InitializeComponent();
        }

        private void button_Click(object sender, RoutedEventArgs e)
        {
            ShowMenu(true);
        }

        private void slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Goes through the clamping setter, so listeners get the stored 0 to 9 value.
            Volume = (int)slider.Value;
            if (VolumeChanged != null)
            {
                VolumeChanged(volume_);
            }
        }

        private void mute_Checked(object sender, RoutedEventArgs e)
        {
            Mute = mute.IsChecked.Value;
            if (MuteChanged != null)
            {
                MuteChanged(Mute);
            }
        }

        private void ShowMenu(bool show)
        {
            // Both panels are hidden first, so at most the one matching DisplayStyle is visible
            // afterwards; show false simply hides both.
            buttonMenu.Visibility = Visibility.Hidden;
            menuPanel.Visibility = Visibility.Hidden;
            if (show)
            {
                switch (DisplayStyle)
                {
                    case VolumeStyle.Buttons:
                        buttonMenu.Visibility = Visibility.Visible;
                        break;
                    case VolumeStyle.Slider:
                        menuPanel.Visibility = Visibility.Visible;
                        break;
                }
            }
        }

        private void UpdateControls()
        {
            // The sound-on image appears only when volume is above zero and not muted; volume 0
            // shows sound-off even when unmuted.
            if(volume_ > 0 && !Mute)
            {
                buttonImage.Source = new BitmapImage(SoundOnImage);
            }
            else
            {
                buttonImage.Source = new BitmapImage(SoundOffImage);
            }
            slider.Value = Volume;
            mute.IsChecked = Mute;
            VolumeReadout.Text = Volume.ToString();
        }

        public event Action<int> VolumeChanged;
        public event Action<bool> MuteChanged;

        private void menu_LostFocus(object sender, RoutedEventArgs e)
        {
            ShowMenu(false);
        }

        #region Touch input

        internal void TouchLeave(HitTestResult res, Point pt)
        {
            // goto the view state
            ShowMenu(false);
        }


        internal void TouchMove(HitTestResult res, Point pt)
        {
            FrameworkElement fe;

            // Checks run nearest element first, so the first of slider or button met on the way up
            // decides the action.
            for (fe = res.VisualHit as FrameworkElement; fe != null; fe = VisualTreeHelper.GetParent(fe) as FrameworkElement)
            {
                if (fe == slider && sliderGrabbed_)
                {
                    Point p = slider.PointFromScreen(pt);
                    // Measures from the slider's bottom and scales to tenths: height 200 and a
                    // point 50 from the top give 150/200*10 = 7.5, floored to 7. A point at the
                    // very top gives 10, which the setter clamps to 9.
                    double val = slider.Height - p.Y;
                    val = Math.Floor((val / slider.Height) * 10);
                    Volume = (int)val;
                    break;
                }
                else if (fe == button)
                {
                    // A hit inside the button ends the walk without any change.
                    break;
                }
            }

        }

        internal void TouchUp(HitTestResult res, Point pt)
        {
            FrameworkElement fe;

            for (fe = res.VisualHit as FrameworkElement; fe != null; fe = VisualTreeHelper.GetParent(fe) as FrameworkElement)
            {
                // A hit on the slider ends the walk with no action, since slider changes happen in
                // TouchDown and TouchMove.
                if (fe == slider)
                {
                    break;
                }
                if(fe == IncreaseBtn)
                {
                    AdjustVolume(1);
                    break;
                }
                if(fe == DecreaseBtn)
                {
                    AdjustVolume(-1);
                    break;
                }
                else if (fe == button)
                {
                    ShowMenu(true);
                    break;
                }
                else if (fe == mute)
                {
                    if (Mute)
                    {
                        Mute = false;
                    }
                    else
                    {
                        Mute = true;
                    }
                    break;
                }
            }
            // Any release ends a slider drag, wherever it lands.
            sliderGrabbed_ = false;

        }

        internal void TouchDown(HitTestResult res, Point pt)
        {
            FrameworkElement fe;

            for (fe = res.VisualHit as FrameworkElement; fe != null; fe = VisualTreeHelper.GetParent(fe) as FrameworkElement)
            {
                if (fe == slider)
                {
                    Point p = slider.PointFromScreen(pt);
                    double val = slider.Height - p.Y;
                    val = Math.Floor((val / slider.Height) * 10);
                    // A touch away from the current level moves one step toward it instead of
                    // jumping: volume 3 touched at level 7 becomes 4. Only a touch on the current
                    // level grabs the slider for dragging.
                    if(val > Volume)
                    {
                        AdjustVolume(1);
                    }
                    else if(val < Volume)
                    {
                        AdjustVolume(-1);
                    }
                    else
                    {
                        sliderGrabbed_ = true;
                    }
                    
                    break;
                }
                else if (fe == button)
                {
                    break;
                }
            }

        }

        #endregion

        /// <summary>
        /// Relies on the Volume setter to keep the result within 0 to 9, so stepping up from 9
        /// stays at 9.
        /// </summary>
        private void AdjustVolume(int val)
        {
            Volume = Volume + val;
        }

        private void IncreaseBtn_Click(object sender, RoutedEventArgs e)
        {
            AdjustVolume(1);
        }

        private void DecreaseBtn_Click(object sender, RoutedEventArgs e)
        {
            AdjustVolume(-1);
        }
    }
}
