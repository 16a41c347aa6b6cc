/*
 * Collects the patterns picked in the dialog's child controls and passes them to the shared
 * CtgModel. Each change raised by a child control is stored by type in one of four pending slots
 * and echoed to the preview and both editors. Apply and OK hand the pending slots to the model and
 * then call its ApplyPattern. OK also closes the dialog. Cancel closes without handing anything
 * over. Init must run before any of this, since it wires the controls to the model and to the
 * change handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace CtgMonitor
{
    /// <summary>
    /// Interaction logic for CtgSetupDialog.xaml
    /// </summary>
    public partial class CtgSetupDialog : Window
    {

		private CtgModel model_;

		#region pattern holders

		/// <summary>
		/// Patterns picked but not yet handed to the model; null means nothing is pending for that
		/// slot.
		/// </summary>
		private CtgPattern FHPattern;
		private CtgPattern UAPattern;
		private CtgPattern BVPattern;
		private CtgPattern SimplePattern;

		#endregion

		public CtgSetupDialog()
        {
            InitializeComponent();
        }

		/// <summary>
		/// Every child control gets the same model, and every change event, custom-pattern edits
		/// included, goes to PresetSelection_PatternChanged.
		/// </summary>
		public void Init(CtgModel model)
		{
			model_ = model;
			PresetSelection.Init(model_);
			PresetSelection.SubscribeToUAChangedEvent(PresetSelection_PatternChanged);
			PresetSelection.SubscribeToBVChangedEvent(PresetSelection_PatternChanged);
			PresetSelection.SubscribeToFHChangedEvent(PresetSelection_PatternChanged);
			PresetSelection.SubscribeToFetalHeartRateChangedEvent(PresetSelection_PatternChanged);

			CustomPattern.Init(model_);
			CtgPreview.Init(model_);
			CustomPattern.SubscribeToPatternChangedEvent(PresetSelection_PatternChanged);
		}


		/// <summary>
		/// Only the four plain pattern kinds are stored for transfer; any other type still reaches
		/// the preview and both editors but is never handed to the model.
		/// </summary>
		void PresetSelection_PatternChanged(string patternText)
		{
			//apply pattern to CtgPreview.
			CtgPattern newPattern = CtgPattern.NewPattern(patternText);
			switch(newPattern.PatternType)
			{
				case CtgPatternType.SimpleFHR:
				case CtgPatternType.CompositeFHR:
					FHPattern = newPattern;
					break;
				case CtgPatternType.SimpleBV:
				case CtgPatternType.CompositeBV:
					BVPattern = newPattern;
					break;
				case CtgPatternType.SimpleUA:
				case CtgPatternType.CompositeUA:
					UAPattern = newPattern;
					break;
				case CtgPatternType.FetalHeartRateBaseLine:
					SimplePattern = newPattern;
					break;
			}
			CtgPreview.ApplyPattern(newPattern);
			CustomPattern.SetPattern(newPattern);
			PresetSelection.SetPattern(newPattern);
		}

		/// <summary>
		/// Applies the pattern.
		/// </summary>
		/// <param name="pattern">The pattern.</param>
		public void ApplyPattern(CtgPattern pattern)
		{
			try
			{
				
				CtgPreview.ApplyPattern(pattern);
				PresetSelection.SetPattern(pattern);
				CustomPattern.SetPattern(pattern);
				
			}
			catch (Exception e) { MessageBox.Show(e.ToString()); }
		}

		/// <summary>
		/// Each model setter marks its pattern dirty, and the slot is then nulled so a second Apply
		/// resends nothing; model_.ApplyPattern finally raises Applied once per dirty pattern and
		/// clears the flags.
		/// </summary>
		private void TransferPatterns()
		{
			if(FHPattern != null)
			{
				model_.SetFHPattern(FHPattern.Serialize());
				FHPattern = null;
			}
			if (UAPattern != null)
			{
				model_.SetUAPattern(UAPattern.Serialize());
				UAPattern = null;
			}
			if (BVPattern != null)
			{
				model_.SetBVPattern(BVPattern.Serialize());
				BVPattern = null;
			}
			if (SimplePattern != null)
			{
				model_.SetSimpleValues(SimplePattern.Serialize());
				SimplePattern = null;
			}
			model_.ApplyPattern();
		}

        private void btnApply_Click(object sender, RoutedEventArgs e)
        {
			TransferPatterns();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
			// WPF throws if DialogResult is set on a window not shown with ShowDialog, hence the
			// modal check; nothing is transferred on Cancel.
			if (ComponentDispatcher.IsThreadModal){this.DialogResult = false;}
			this.Close();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
			TransferPatterns();
			if (ComponentDispatcher.IsThreadModal) { this.DialogResult = true; };
			this.Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
			
        }

		internal void UnsubscribeFromEvents()
		{
			PresetSelection.UnsubscribeFromEvents();
		}
    }
}
