/*
 * Makes the slider's built-in drag tooltip show the value formatted with the invariant culture, so
 * the decimal separator is always a dot. Slider keeps that tooltip in a private field, which is
 * reached here through reflection.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using System.Reflection;

namespace CtgMonitor
{
    public class SliderWithFormatableTooltip : Slider
    {
        private ToolTip _autoToolTip;
        protected override void OnThumbDragStarted(DragStartedEventArgs e)
        {
            base.OnThumbDragStarted(e);
            // Runs after the base call, so this text replaces the content the base slider has just
            // set.
            FormatAutoToolTipContent();
        }
        protected override void OnThumbDragDelta(DragDeltaEventArgs e)
        {
            base.OnThumbDragDelta(e);
            FormatAutoToolTipContent();
        }
        private void FormatAutoToolTipContent()
        {
            ToolTip toolTip = AutoToolTip;
            if (null != toolTip)
            {
                toolTip.Content = Value.ToString( System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
            }
        }
        private ToolTip AutoToolTip
        {
            get
            {
                if (null == _autoToolTip)
                {
                    // Looks up the private field by name. A null result is not cached, so the
                    // lookup repeats until the base slider has created its tooltip, and until then
                    // nothing is formatted.
                    FieldInfo field = typeof(Slider).GetField(
                        "_autoToolTip", BindingFlags.Instance | BindingFlags.NonPublic);
                    _autoToolTip = field.GetValue(this) as ToolTip;
                }

                return _autoToolTip;
            }
        }
    }
}
