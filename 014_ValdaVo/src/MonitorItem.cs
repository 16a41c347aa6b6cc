/*
 * Pairs a display name with an internal name and a monitor field type; ToString returns the
 * display name, so list controls show that text.
 */
using System;

namespace ValdaVo {
	public class MonitorItem {
		public string displayName = String.Empty;
		public string name = String.Empty; 
		public MonitorLayoutPanel.FieldTypes fieldType = MonitorLayoutPanel.FieldTypes.NUMERIC_WAVEFORM;
		public MonitorItem( string _disp, string _name, MonitorLayoutPanel.FieldTypes _type ){
			displayName = _disp;
			name = _name;
			fieldType = _type;
		}
		public override string ToString() {
			return displayName;
		}
	}
}
