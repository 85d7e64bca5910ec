/*
 * Holds editor display and behaviour settings as plain read-write properties over private fields;
 * no setter checks or converts its value, so GridSize and Margin accept any int, including zero or
 * negatives.
 */
namespace ActivePen.CorrectionEditor
{
    class DisplayOptions
    {
        bool showGrid;
        bool snapToGrid;
        bool showRulers;
        int gridSize;
        int margin;
        bool enableAnimation;
        bool showStatusBar;
        bool autoSave;
        bool confirmExit;

        public bool ShowGrid
        {
            get { return (showGrid); }
            set { showGrid = value; }
        }

        public bool SnapToGrid
        {
            get { return (snapToGrid); }
            set { snapToGrid = value; }
        }

        public bool ShowRulers
        {
            get { return (showRulers); }
            set { showRulers = value; }
        }

        /// <summary>
        /// The stored value is returned unchanged, so any range a caller needs for the grid spacing
        /// has to be enforced by that caller.
        /// </summary>
        public int GridSize
        {
            get { return (gridSize); }
            set { gridSize = value; }
        }

        public int Margin
        {
            get { return (margin); }
            set { margin = value; }
        }

        public bool EnableAnimation
        {
            get { return (enableAnimation); }
            set { enableAnimation = value; }
        }

        public bool ShowStatusBar
        {
            get { return (showStatusBar); }
            set { showStatusBar = value; }
        }

        public bool AutoSave
        {
            get { return (autoSave); }
            set { autoSave = value; }
        }

        public bool ConfirmExit
        {
            get { return (confirmExit); }
            set { confirmExit = value; }
        }

        /// <summary>
        /// Assigns through the properties rather than the fields; every flag ends up false, which
        /// matches the field defaults, while GridSize and Margin both start at 20 instead of 0.
        /// </summary>
        public DisplayOptions()
        {
            ShowGrid = false;
            SnapToGrid = false;
            ShowRulers = false;
            GridSize = 20;
            Margin = 20;
            EnableAnimation = false;
            ShowStatusBar = false;
            AutoSave = false;
            ConfirmExit = false;
        }
    }
}
