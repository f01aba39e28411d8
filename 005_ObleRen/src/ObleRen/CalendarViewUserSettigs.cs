/*
 * Holds a calendar view's user settings as public fields with defaults: which weekdays to show,
 * font, colors, and whether each should be overridden.
 */
using System;
using System.Drawing;
using Radeo;
using System.Windows.Forms;

namespace ObleRen
{
    /// <summary>
    /// Marked serializable so an instance's field values can be saved and restored through .NET
    /// serialization.
    /// </summary>
    [Serializable()]
    public class CalendarViewUserSettigs
    {
        /// <summary>
        /// The three override flags default to false, while every weekday flag defaults to true.
        /// </summary>
        public bool OverrideFont = false;
        public bool OverrideBackColor = false;
        public bool OverrideTodayColor = false;

        public bool ShowSunday = true;
        public bool ShowMonday = true;
        public bool ShowTuesday = true;
        public bool ShowWednesday = true;
        public bool ShowThursday = true;
        public bool ShowFriday = true;
        public bool ShowSaturday = true;
        public string FontName = "Tahoma";
        public double FontSize = 8;
        /// <summary>
        /// Defaults to the system control color, which follows the current Windows color scheme.
        /// </summary>
        public Color BackColor = SystemColors.Control;
        public Color TodayColor = Color.Yellow;
    }
}
