using System.Collections.Generic;
using System.Windows.Forms;

namespace ElteNo
{
  /// <summary>
  /// Custom class to make ToolTip expose the Tips.
  /// </summary>
  public class ToolTipImproved : ToolTip
  {
    /// <summary>
    /// Controls in the order their tooltip was first set; a control appears at most once, so Count
    /// matches the distinct controls with a tip.
    /// </summary>
    LinkedList<Control> tips;
    public ToolTipImproved()
    {
      init();
    }

    public ToolTipImproved(System.ComponentModel.IContainer cont) : base(cont)
    {
      init();
    }

    void init()
    {
      tips = new LinkedList<Control>();
    }

    /// <summary>
    /// The number of tooltips left.
    /// </summary>
    public int Count
    {
      get
      {
        return tips.Count;
      }
    }

    /// <summary>
    /// The list of controls which has tooltips set.
    /// </summary>
    public LinkedList<Control> Tips
    {
      get
      {
        return tips;
      }
    }

    /// <summary>
    /// Set the tooltip for a specific control.
    /// When a tooltip is set multiple times for the same control, the last caption is kept.
    /// </summary>
    /// <param name="control">The control to get a tooltip</param>
    /// <param name="caption">The caption text to give the user when hovering over it.</param>
    public new void SetToolTip(Control control, string caption)
    {
      // Re-setting a tip for a listed control only replaces the caption, so the control is never
      // added twice.
      if(!tips.Contains(control))
      {
        tips.AddLast(control);
      } 
      
      base.SetToolTip(control, caption);
    }

    /// <summary>
    /// Simple way to add all tooltips from another ToolTipImproved object.
    /// </summary>
    /// <param name="copyAllTips">The "text=tooltip" from copyAllTips will be copied to this ToolTipImproved object.</param>
    public void SetToolTip(ToolTipImproved copyAllTips)
    {
      // Each caption is read through GetToolTip of the source, so the source must still hold its
      // tips while this runs.
      foreach (Control tip in copyAllTips.Tips)
      {
        SetToolTip(tip, copyAllTips.GetToolTip(tip));
      }
    }

    /// <summary>
    /// Removes a tooltip set for a specific control.
    /// </summary>
    /// <param name="control">The control to remove tooltip for.</param>
    public new void Remove(Control control)
    {
      if (tips.Contains(control))
      {
        // Captions live only in the base ToolTip, so the remaining ones are parked in a temporary
        // instance before everything is wiped.
        ToolTipImproved ret = new ToolTipImproved(); //Holds the remaining tooltips
        // Removed from the list first so the copy below skips this control.
        tips.Remove(control); //Decrease saved tooltips
        ret.SetToolTip(this); //Copy the remaining tooltips

        //Remove all tooltips and copy back the valid ones
        tips.Clear(); 
        base.RemoveAll();

        // Restores the other tips in their original order; removing an unlisted control does
        // nothing.
        SetToolTip(ret);
        ret.Dispose();
      }
    }

    /// <summary>
    /// Remove all tooltips set for all controls.
    /// </summary>
    public new void RemoveAll()
    {
      // List and base are cleared together so Count stays in step with the tips shown.
      tips.Clear();
      base.RemoveAll();
    }
  }
}
