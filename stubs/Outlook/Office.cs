// Stand-in for the Office command bars and ribbon interfaces (Microsoft.Office.Core): command bars with
// controls that can be added, found, reset and clicked, and the ribbon callback interfaces. Every window of the
// stand-in Outlook gets the built-in bars the add-ins look for: "Menu Bar" (id 37) with the Actions popups
// (ids 30141 and 30130), and "Context Menu" (id 498), each holding the built-in "Call Contact" entry (id 568).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Core
{
    /// <summary>
    /// Imitates Office command bars and ribbon interfaces in memory: each explorer and inspector
    /// gets its own CommandBars from CreateWindowBars, controls live in per-bar lists, and a
    /// button's Click runs only when Execute is called.
    /// </summary>
    public enum MsoBarPosition { msoBarLeft = 0, msoBarTop = 1, msoBarRight = 2, msoBarBottom = 3, msoBarFloating = 4, msoBarPopup = 5, msoBarMenuBar = 6 }
    public enum MsoControlType { msoControlCustom = 0, msoControlButton = 1, msoControlEdit = 2, msoControlDropdown = 3, msoControlComboBox = 4, msoControlPopup = 10 }
    public enum MsoButtonStyle { msoButtonAutomatic = 0, msoButtonIcon = 1, msoButtonCaption = 2, msoButtonIconAndCaption = 3 }
    [Flags]
    public enum MsoBarProtection { msoBarNoProtection = 0, msoBarNoCustomize = 1, msoBarNoResize = 2, msoBarNoMove = 4, msoBarNoChangeVisible = 8, msoBarNoChangeDock = 16, msoBarNoVerticalDock = 32, msoBarNoHorizontalDock = 64 }

    public delegate void _CommandBarsEvents_OnUpdateEventHandler();
    public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

    public partial class CommandBars : IEnumerable
    {
        private readonly List<CommandBar> list = new List<CommandBar>();
        private int nextId = 1000;

        public event _CommandBarsEvents_OnUpdateEventHandler OnUpdate;
        public int Count { get { return list.Count; } }

        /// <summary>A bar by name or 1-based position; a missing name throws, as in Office.</summary>
        public CommandBar this[object Index]
        {
            get
            {
                CommandBar bar = Index is int i ? list.ElementAtOrDefault(i - 1) : list.FirstOrDefault(b => b.Name == Index as string);
                if (bar == null) throw new ArgumentException("No command bar " + Index);
                return bar;
            }
        }

        public IEnumerator GetEnumerator() { return list.ToList().GetEnumerator(); }

        /// <summary>
        /// Position, MenuBar and Temporary are ignored in this stub, and the new bar is never built
        /// in; Office honors Position and Temporary.
        /// </summary>
        public CommandBar Add(object Name, object Position, object MenuBar, object Temporary)
        {
            var bar = new CommandBar(nextId++, Name as string ?? "Custom " + nextId, false);
            list.Add(bar);
            return bar;
        }

        /// <summary>Raises OnUpdate, as Office does when the state of a window changes.</summary>
        public void Update() { OnUpdate?.Invoke(); }

        /// <summary>The built-in bars of an explorer or inspector window.</summary>
        public static CommandBars CreateWindowBars()
        {
            var bars = new CommandBars();
            CommandBar menuBar = new CommandBar(37, "Menu Bar", true);
            foreach (int actionsId in new[] { 30141, 30130 })
            {
                var actions = (CommandBarPopup)menuBar.Controls.AddBuiltIn(MsoControlType.msoControlPopup, actionsId, "Actions");
                actions.CommandBar.Controls.AddBuiltIn(MsoControlType.msoControlButton, 568, "Call Contact");
            }
            CommandBar contextMenu = new CommandBar(498, "Context Menu", true);
            contextMenu.Controls.AddBuiltIn(MsoControlType.msoControlButton, 568, "Call Contact");
            bars.list.Add(menuBar);
            bars.list.Add(contextMenu);
            return bars;
        }
    }

    public partial class CommandBar
    {
        internal CommandBar(int id, string name, bool builtIn)
        {
            Id = id;
            Name = name;
            BuiltIn = builtIn;
            Controls = new CommandBarControls(this);
        }

        public int Id { get; }
        public string Name { get; }
        public bool BuiltIn { get; }
        public bool Visible { get; set; }
        public MsoBarProtection Protection { get; set; }
        public CommandBarControls Controls { get; }

        /// <summary>Back to the built-in state: every added control is removed, built-in popups are reset too.</summary>
        public void Reset()
        {
            Controls.RemoveWhere(c => !c.BuiltIn);
            foreach (CommandBarControl c in Controls) (c as CommandBarPopup)?.CommandBar.Reset();
        }
    }

    public partial class CommandBarControls : IEnumerable
    {
        private readonly List<CommandBarControl> list = new List<CommandBarControl>();
        private readonly CommandBar parent;
        internal CommandBarControls(CommandBar parent) { this.parent = parent; }

        public int Count { get { return list.Count; } }
        public CommandBarControl this[object Index] { get { return list[(int)Index - 1]; } }
        public IEnumerator GetEnumerator() { return list.ToList().GetEnumerator(); }

        /// <summary>Adds a button or popup before the 1-based position Before (at the end when missing).</summary>
        public CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary)
        {
            if ((parent.Protection & MsoBarProtection.msoBarNoCustomize) != 0)
                throw new InvalidOperationException("The command bar " + parent.Name + " is protected.");
            // Only buttons and popups are created: edit, dropdown and combo box types throw
            // NotSupportedException here, while Office adds them. Id is only stored, so the
            // caption and action of a built-in control are not copied, unlike Office.
            CommandBarControl control = Create(Type is MsoControlType t ? t : MsoControlType.msoControlButton, Id is int id ? id : 1, false);
            control.Parameter = Parameter as string;
            int index = Before is int b && b >= 1 && b <= list.Count ? b - 1 : list.Count;
            list.Insert(index, control);
            return control;
        }

        internal CommandBarControl AddBuiltIn(MsoControlType type, int id, string caption)
        {
            CommandBarControl control = Create(type, id, true);
            control.Caption = caption;
            list.Add(control);
            return control;
        }

        private CommandBarControl Create(MsoControlType type, int id, bool builtIn)
        {
            if (type == MsoControlType.msoControlPopup) return new CommandBarPopup(this, id, builtIn);
            if (type == MsoControlType.msoControlButton) return new CommandBarButton(this, id, builtIn);
            throw new NotSupportedException(type.ToString());
        }

        internal int IndexOf(CommandBarControl control) { return list.IndexOf(control) + 1; }
        internal void RemoveWhere(Predicate<CommandBarControl> match) { list.RemoveAll(match); }
    }

    public partial class CommandBarControl
    {
        private readonly CommandBarControls owner;
        internal CommandBarControl(CommandBarControls owner, int id, bool builtIn) { this.owner = owner; Id = id; BuiltIn = builtIn; Visible = true; Enabled = true; }

        public int Id { get; }
        public bool BuiltIn { get; }
        /// <summary>The 1-based position in its bar (0 once deleted).</summary>
        public int Index { get { return owner.IndexOf(this); } }
        public string Caption { get; set; }
        public string TooltipText { get; set; }
        public string Tag { get; set; }
        public string Parameter { get; set; }
        public bool Visible { get; set; }
        public bool Enabled { get; set; }
        public int Priority { get; set; }

        public void Delete(object Temporary = null) { owner.RemoveWhere(c => c == this); }
    }

    public partial class CommandBarPopup : CommandBarControl
    {
        internal CommandBarPopup(CommandBarControls owner, int id, bool builtIn) : base(owner, id, builtIn)
        {
            CommandBar = new CommandBar(id, null, builtIn);
        }

        public CommandBar CommandBar { get; }
    }

    public partial class CommandBarButton : CommandBarControl
    {
        internal CommandBarButton(CommandBarControls owner, int id, bool builtIn) : base(owner, id, builtIn) { }

        public event _CommandBarButtonEvents_ClickEventHandler Click;
        public MsoButtonStyle Style { get; set; }
        public stdole.IPictureDisp Picture { get; set; }
        public stdole.IPictureDisp Mask { get; set; }

        /// <summary>Clicks the button (a disabled one does nothing), as the user does.</summary>
        public void Execute()
        {
            bool cancel = false;
            // CancelDefault is ignored and no built-in action follows, even for the built-in Call
            // Contact entry, whereas Office runs a built-in control's action unless a handler
            // cancels it.
            if (Enabled) Click?.Invoke(this, ref cancel);
        }
    }

    public interface IRibbonControl
    {
        string Id { get; }
        object Context { get; }
        string Tag { get; }
    }

    public interface IRibbonExtensibility
    {
        string GetCustomUI(string RibbonID);
    }

    public interface IRibbonUI
    {
        void Invalidate();
        void InvalidateControl(string ControlID);
    }
}
