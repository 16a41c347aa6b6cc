/*
 * Holds process-wide look-and-feel settings as static members: XML element-name constants, colors,
 * fonts, a shared list and a registry path. Colors that have a backing field can be replaced at
 * run time through their setters. The three brush factories read those properties on every call,
 * so a changed start, end or mode value affects only brushes created afterward. Everything is
 * static, so every form in the process sees the same values and any change made by one of them.
 */
using System;

using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ElteNo
{
    /// <summary>
    /// Every member is static or const, so an instance of this class carries no state of its own.
    /// </summary>
    public class CommonStyles
    {
        /// <summary>
        /// Being const, these strings are copied into each referencing assembly at build time, so
        /// changing one requires those assemblies to be rebuilt as well.
        /// </summary>
        public const string XMLSummaryTag = "Summary";
        public const string XMLVersionTag = "Version";
        public const string XMLSessionStartedTag = "SessionStarted";
        public const string XMLTimeElapsedTag = "TimeElapsed";
        public const string XMLSavedRestorePointTag = "SavedRestorePoint";
        public const string XMLInstructorCrewTag = "InstructorCrew";
        public const string XMLStudentsTag = "Students";
        public const string XMLCommentsTag = "Comments";
        public const string XMLPreferencesTag = "Preferences";
        public const string XMLExpandedFolderFileTag = "ExpandedFolders";
        public const string XMLExpandedFolderTag = "FolderExpanded";
        public const string XMLCategoryTag = "SelectedFolder";

        /// <summary>
        /// This is a public static field rather than a const because Color values cannot be const.
        /// ConnectingToManikinDialog copies it onto its panel in its constructor, so later changes
        /// do not reach dialogs that already exist.
        /// </summary>
        public static Color SAPSBlack = Color.FromArgb(51, 51, 51);

        //PopupStyle *****************************************************************************

        //was created so the read-only memory wouldnt be displayed in cade, soft keyboard after lets say the alarm was shut off
        public static Color PopupDisabledColor { get { return PopupNormalColor; } }

        /// <summary>
        /// Light gray, RGB 192,192,192, is the default until a caller assigns
        /// PopupDisabledForeColor.
        /// </summary>
        private static Color popupDisabledForeColor = Color.FromArgb(192, 192, 192);
        /// <summary>
        /// Color is a struct, so any value read from this property is a copy; controls that already
        /// received it keep the old color after the setter runs.
        /// </summary>
        public static Color PopupDisabledForeColor
        {
            get { return popupDisabledForeColor; }
            set { popupDisabledForeColor = value; }
        }

        private static Color popupActiveColor = Color.FromArgb(255, 199, 64);
        public static Color PopupActiveColor
        {
            get { return popupActiveColor; }
            set { popupActiveColor = value; }
        }

        private static Color popupActiveForeColor = Color.FromArgb(199, 141, 0);
        public static Color PopupActiveForeColor
        {
            get { return popupActiveForeColor; }
            set { popupActiveForeColor = value; }
        }

        /// <summary>
        /// PopupDisabledColor returns this property, so assigning PopupNormalColor changes the
        /// disabled color too.
        /// </summary>
        private static Color popupNormalColor = Color.White;
        public static Color PopupNormalColor
        {
            get { return popupNormalColor; }
            set { popupNormalColor = value; }
        }

        private static Color popupNormalForeColor = Color.Black;
        public static Color PopupNormalForeColor
        {
            get { return popupNormalForeColor; }
            set { popupNormalForeColor = value; }
        }

        //DIALOGS ********************************************************************************
        private static Color dialogGradientColorStart = Color.FromArgb(226, 226, 226);
        public static Color DialogGradientColorStart
        {
            get { return dialogGradientColorStart; }
            set { dialogGradientColorStart = value; }
        }

        private static Color dialogGradientColorEnd = Color.FromArgb(214, 218, 224);
        public static Color DialogGradientColorEnd
        {
            get { return dialogGradientColorEnd; }
            set { dialogGradientColorEnd = value; }
        }

        /// <summary>
        /// One gradient direction is shared by all three dialog brush factories, so changing it
        /// affects the default, olive and dark gray brushes alike.
        /// </summary>
        private static LinearGradientMode dialogGradientMode = LinearGradientMode.Vertical;
        public static LinearGradientMode DialogGradientMode
        {
            get { return dialogGradientMode; }
            set { dialogGradientMode = value; }
        }


        /// <summary>
        /// Returns a new brush on each call, so the caller owns it and should dispose it after
        /// painting. With Vertical mode, the start color sits at the rectangle's top and the end
        /// color at its bottom. A rectangle with zero width or height makes the LinearGradientBrush
        /// constructor throw ArgumentException.
        /// </summary>
        public static LinearGradientBrush getDialogBrush(Rectangle rect)
        {
            return new LinearGradientBrush(rect,
                                            DialogGradientColorStart,
                                            DialogGradientColorEnd,
                                            DialogGradientMode);
        }


        private static Color dialogGradientColorStartOlive = Color.FromArgb(150, 170, 150);
        public static Color DialogGradientColorStartOlive
        {
            get { return dialogGradientColorStartOlive; }
            set { dialogGradientColorStartOlive = value; }
        }

        private static Color dialogGradientColorEndOlive = Color.FromArgb(90, 110, 90);
        public static Color DialogGradientColorEndOlive
        {
            get { return dialogGradientColorEndOlive; }
            set { dialogGradientColorEndOlive = value; }
        }

        /// <summary>
        /// Built the same way as getDialogBrush, but with the olive pair, which runs from lighter
        /// (150,170,150) to darker (90,110,90).
        /// </summary>
        public static LinearGradientBrush getDialogBrushOlive(Rectangle rect)
        {
            return new LinearGradientBrush(rect,
                                            DialogGradientColorStartOlive,
                                            DialogGradientColorEndOlive,
                                            DialogGradientMode);
        }

        private static Color dialogGradientColorStartDarkGray = Color.FromArgb(146, 146, 146);
        public static Color DialogGradientColorStartDarkGray
        {
            get { return dialogGradientColorStartDarkGray; }
            set { dialogGradientColorStartDarkGray = value; }
        }

        private static Color dialogGradientColorEndDarkGray = Color.FromArgb(95, 95, 95);
        public static Color DialogGradientColorEndDarkGray
        {
            get { return dialogGradientColorEndDarkGray; }
            set { dialogGradientColorEndDarkGray = value; }
        }

        /// <summary>
        /// Like the other factories, this returns a fresh brush that the caller must dispose.
        /// </summary>
        public static LinearGradientBrush getDialogBrushDarkGray(Rectangle rect)
        {
            return new LinearGradientBrush(rect,
                                            DialogGradientColorStartDarkGray,
                                            DialogGradientColorEndDarkGray,
                                            DialogGradientMode);
        }

        // initialize the colors

        public static Color DarkGrayText = Color.FromArgb(80, 80, 80);
        public static Color PauseBackgroundColor = Color.FromArgb(90, 90, 90);
        public static Color DefaultBackgroundColor = Color.Black;
        public static Color DefaultWhiteForeColor = Color.WhiteSmoke;
        public static Color DisabledWhiteForeColor = SystemColors.GrayText;
        public static Color DefaultForeColor = SystemColors.ControlText;



        public static Color DisabledForeColor = SystemColors.GrayText;

        public static Color simulationControlGrayDark = Color.DimGray;
        public static Color simulationControlGrayLight = Color.DarkGray;
        public static Color simulationControlBaseColor = Color.FromArgb(160, 160, 160);
        public static Color instructorsMonitorBaseColor = Color.DarkGreen;
        public static Color ManikinMenuBackColor = Color.FromArgb(246, 244, 239);

        // initialize the fonts

        public static Font generalFont = new Font("Tahoma", 9, FontStyle.Regular, GraphicsUnit.Point, 0);
        /// <summary>
        /// Each Font wraps a GDI+ handle and is shared by every user of these fields, so disposing
        /// one through any control breaks all the others. Sizes are in points because
        /// GraphicsUnit.Point is passed.
        /// </summary>
        public static Font generalFontLargeNormal = new Font("Tahoma", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0);
        public static Font generalFontSmalNormal = new Font("Tahoma", 9, FontStyle.Regular, GraphicsUnit.Point, 0);
        public static Font generalFontSmalBold = new Font("Tahoma", 9, FontStyle.Bold, GraphicsUnit.Point, 0);

        /// <summary>
        /// A single untyped list for the whole process: elements come back as object and must be
        /// cast.
        /// </summary>
        public static System.Collections.ArrayList warningDialogs = new System.Collections.ArrayList();

        // initialize the registry name
        public static string registryName = "Software\\Zalrevel\\userdata";
    }
}
