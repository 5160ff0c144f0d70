/*
 * Edits one WorkCalendar in a WinForms user control. The control shows the calendar's days in a
 * Calendar control, a list of the generic calendars layered under it, and a grid of day types that
 * can be dragged onto dates. Most edits change the entities held in current, then call
 * SetDirty(true) to raise DirtyChanged and UpdateUI to redraw from current. These edits are drops,
 * double-clicks, context-menu edit or delete, and adding, removing or reordering layers. ViewType
 * picks captions and which toolbar and menu entries appear, while the inner calendar's own view
 * type decides whether a drop lands on a day or on a timeline. The editing handlers read current's
 * Id and Days, so Current must be set before the user can edit.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;
using Sellario.Reports;
using Sellario.ResourcesManagement;
using Sellario.WinForms;
using Sellario.WinForms.Controls;

namespace Sellario.PresenceControl {
    public class WorkCalendarCtrl : UserControl {
        /// <summary>
        /// Sets captions and which toolbar and menu choices are offered; UpdateUI also branches on
        /// this value.
        /// </summary>
        public enum ViewTypes {
            PrivateCalendar = 0,
            CustomMode = 1,
            Normal = 2
        }

        /// <summary>
        /// The calendar being edited; it is null until Current is assigned, and UpdateLayersListUI
        /// returns early in that case.
        /// </summary>
        private WorkCalendar current;

        private IContainer components;
        private SplitContainer splitContainer1;
        private ListViewExtended listViewExtended1;
        private ToolStrip toolStrip2;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton buttonShowWorkDays;
        private SplitContainer splitContainer2;
        private Calendar calendar;
        private CaptionPane captionPane2;
        private CaptionPane captionPaneWorkDayTypes;
        private ToolStripSplitButton toolStripSplitButton1;
        private ToolStripMenuItem vistaSemanaLineaDeTiempoToolStripMenuItem;
        private ToolStripMenuItem vistaMesLíneaDeTiempoToolStripMenuItem;
        private ToolStripMenuItem vistaMesToolStripMenuItem;
        private ToolStripMenuItem vistaAñoToolStripMenuItem;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton4;
        private ToolStripButton toolStripButton5;
        private ToolStripButton buttonShowGenericCalendars;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem vistaMesToolStripMenuItem1;
        private ToolStripMenuItem vistaAñoToolStripMenuItem1;
        private ToolStripMenuItem vistaLíneaDeTiempoToolStripMenuItem;
        private ToolStripMenuItem vistaLíneaDeTiempoSemanaToolStripMenuItem;
        private DataGridView gridWorkDayTypes;
	    private ContextMenuStrip contextMenuStripEdit;
	    private ToolStripMenuItem editarToolStripMenuItem;
        private ToolStripMenuItem eliminarToolStripMenuItem;
	    private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem verJornadaToolStripMenuItem;
        private CaptionPane captionPane1;
        /// <summary>
        /// Starts at DateTime.Now; AddLayer uses its year as the period when loading a new layer's
        /// days and layers.
        /// </summary>
        private DateTime date;
        private ToolStripButton buttonEditName;
        /// <summary>
        /// Read by calendar_EmptySpaceClick to decide whether a right-click on empty space restores
        /// the view menu.
        /// </summary>
        private bool contextMenuVisible;
        /// <summary>
        /// Set with events by SetDirty; the IsDirty setter writes it without raising DirtyChanged.
        /// </summary>
        private bool isDirty;
        private EventHandler DirtyChangedEvent;
        private SplitContainer splitContainerItemTypes;
        private DataGridView gridIncidenceTypes;
        private CaptionPane captionPaneIncidenceTypes;
        private ToolStripButton buttonPrint;
        private ViewTypes viewType;
        /// <summary>
        /// Raised only by calendar_DragDrop for drops on a timeline day view; the pair holds the
        /// dropped type and that TimelineDayView.
        /// </summary>
        private EventHandler<EventArgs<KeyValuePair<WorkDayType, object>>> workDayDropped;

        /// <summary>
        /// Raised by SetDirty on every call, even when the flag already had the same value.
        /// </summary>
        public event EventHandler DirtyChanged {
            add { DirtyChangedEvent += value; } 
            remove { DirtyChangedEvent -= value; }
        }

        /// <summary>
        /// Lets the owner handle a day-type drop on a timeline; this control changes no data for
        /// such drops.
        /// </summary>
        public event EventHandler<EventArgs<KeyValuePair<WorkDayType, object>>> WorkDayDropped {
			add { workDayDropped += value; }
			remove { workDayDropped -= value; }
		}

        
        /// <summary>
        /// Hidden from designer serialization, so the mode is set in code by the owner.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ViewTypes ViewType {
            get { return viewType; }
            // Changes only the caption and the toolbar and menu choices; nothing is reloaded, so
            // set Current afterwards or call it again to refresh.
            set {
                viewType = value;
                // CustomMode shows rows that its owner fills, not a calendar of its own: there is
                // no name to change and no other view to switch to.
                buttonEditName.Visible = toolStripSplitButton1.Visible = toolStripSeparator1.Visible = value != ViewTypes.CustomMode;
                calendar.ContextMenuStrip = value != ViewTypes.CustomMode ? contextMenuStrip1 : null;

                switch (value)
                {
                    case ViewTypes.CustomMode:
                        captionPane1.Text = "Jornada Laboral por Empleados";
                        buttonShowGenericCalendars.Visible = false;
                        break;
                    case ViewTypes.Normal:
                        captionPane1.Text = "Calendario Genérico";
                        buttonShowGenericCalendars.Visible = false;
                        break;
                    case ViewTypes.PrivateCalendar:
                        captionPane1.Text = "Calendario Laboral del Empleado";
                        buttonShowGenericCalendars.Visible = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Order matters here: InitializeComponent must create the controls first. The layers panel
        /// is collapsed before the two Update…Text helpers run, because they read the collapsed
        /// state to choose their labels.
        /// </summary>
        public WorkCalendarCtrl() {
            InitializeComponent();
            // The layers list shows a single column holding each layer calendar's description.
            listViewExtended1.Columns.Add("Capas");
            ListViewUtil.AutoSizeLastColumn(listViewExtended1);
            listViewExtended1.AfterListReorder += new EventHandler(listViewExtended1_AfterListReorder);
            splitContainer2.Panel2Collapsed = true;
            UpdateButtonShowGenericCalendarsText();
            UpdateButtonShowWorkDayTyes();
            date = DateTime.Now;
            WorkDayTypesGridStyles.Apply(gridWorkDayTypes);
            WorkDayTypesGridStyles.Apply(gridIncidenceTypes);
            // Skipped in the designer because UpdateItemTypesPanel loads day types through
            // WorkDayTypesDb.
            if (!ControlUtil.DesignMode) {
                UpdateItemTypesPanel();
            }
            // Handlers are wired after the initial load, so the loads above raise none of them.
            calendar.PeriodChanged += new EventHandler(calendar_PeriodChanged);
            gridWorkDayTypes.MouseMove += new MouseEventHandler(gridWorkDayTypes_MouseMove);
            gridWorkDayTypes.DragEnter += new DragEventHandler(gridWorkDayTypes_DragEnter);
            calendar.DragDrop += new DragEventHandler(calendar_DragDrop);
            calendar.DragEnter += new DragEventHandler(calendar_DragEnter);
            calendar.DayDoubleClick += new EventHandler<EventArgs<CalendarDay>>(calendar_DayDoubleClick);
            calendar.DayItemDoubleClick += new EventHandler<EventArgs<CalendarDayItem>>(calendar_DayItemDoubleClick);
            calendar.DayClick += new EventHandler<EventArgs<CalendarDay>>(calendar_DayClick);
            calendar.EmptySpaceClick += new EventHandler<MouseEventArgs>(calendar_EmptySpaceClick);
            calendar.ViewTypeChanged += new EventHandler(calendar_ViewTypeChanged);
		}

        /// <summary>
        /// Each change of the inner calendar's view reloads the day-type grid.
        /// </summary>
        private void calendar_ViewTypeChanged(object sender, EventArgs e) {
            UpdateItemTypesPanel();
		}

        /// <summary>
        /// Re-enables dropping on the grid and the calendar, keeps the incidence-types panel
        /// collapsed, and binds the grid to a fresh WorkDayTypesDb.Load() on each call.
        /// </summary>
        private void UpdateItemTypesPanel() {
            CalendarViewType viewType = calendar.ViewType;
            gridWorkDayTypes.AllowDrop = true;
            calendar.AllowDrop = true;

            splitContainerItemTypes.Panel2Collapsed = true;
            captionPaneWorkDayTypes.Text = "Tipos de Jornadas";
            gridWorkDayTypes.DataSource = WorkDayTypesDb.Load();
		}

		
		/// <summary>
		/// Setting this property hides both context menus whatever value is given; the flag itself
		/// only matters on the next empty-space right-click.
		/// </summary>
		public bool ContextMenuVisible {
            get { return contextMenuVisible; }
            set { 
                contextMenuVisible = value;
                contextMenuStrip1.Visible = false;
                contextMenuStripEdit.Visible = false;
            }
        }

        /// <summary>
        /// Restores the view menu after a day click has swapped in the edit menu, but only when
        /// ContextMenuVisible is true.
        /// </summary>
        private void calendar_EmptySpaceClick(object sender, MouseEventArgs e) {
            if (contextMenuVisible && Control.MouseButtons == MouseButtons.Right) {
				calendar.ContextMenuStrip = contextMenuStrip1;
            }            
        }

        /// <summary>
        /// A right-click on a day makes the edit menu the calendar's context menu. It stays in
        /// place until an empty-space right-click or a ViewType assignment replaces it.
        /// </summary>
        private void calendar_DayClick(object sender, EventArgs<CalendarDay> e) {
            if (Control.MouseButtons == MouseButtons.Right) {
                calendar.ContextMenuStrip = contextMenuStripEdit;
            }
        }

        /// <summary>
        /// True while the day-type panel on the right is shown; the setter relabels the toggle
        /// button to match.
        /// </summary>
        public bool WorkDayTypesVisible {
            get { return !splitContainer1.Panel2Collapsed; }
            set {
                splitContainer1.Panel2Collapsed = !value;
                UpdateButtonShowWorkDayTyes();
            }
        }

        /// <summary>
        /// Must run after every change to splitContainer1.Panel2Collapsed, or the button text and
        /// image will describe the wrong state.
        /// </summary>
        private void UpdateButtonShowWorkDayTyes() {
            if (splitContainer1.Panel2Collapsed) {
                buttonShowWorkDays.Text = "Mostrar Tipos de Jornadas";
                buttonShowWorkDays.Image = ResourcesManager.LoadImage("PresenceControl.Images.Calendermostrar.png");
            } else {
                buttonShowWorkDays.Text = "Ocultar Tipos de Jornadas";
                buttonShowWorkDays.Image = ResourcesManager.LoadImage("PresenceControl.Images.CalenderOcultar.png");
            }
        }

        /// <summary>
        /// Same rule as above for splitContainer2, which holds the layers list.
        /// </summary>
        private void UpdateButtonShowGenericCalendarsText() {
            if (splitContainer2.Panel2Collapsed) {
                buttonShowGenericCalendars.Text = "Mostrar Calendarios Genéricos";
            } else {
                buttonShowGenericCalendars.Text = "Ocultar Calendarios Genéricos";
            }            
        }

        /// <summary>
        /// Double-clicking an item inside a day opens the detail form for the day type stored in
        /// its tag.
        /// </summary>
        private void calendar_DayItemDoubleClick(object sender, EventArgs<CalendarDayItem> e) {
            ShowWorkDay(e.Item.Tag as WorkDayType);
        }

        private void calendar_DayDoubleClick(object sender, EventArgs<CalendarDay> e) {
            OnDayDoubleClick(sender, e);
        }

        /// <summary>
        /// Any drag is accepted as a copy here; calendar_DragDrop checks for a WorkDayType before
        /// doing anything.
        /// </summary>
        private void calendar_DragEnter(object sender, DragEventArgs e) {
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Opens the day-type detail form modally; the result is ignored and nothing is marked
        /// dirty.
        /// </summary>
        private void ShowWorkDay(WorkDayType workDayType) {
            using (WorkDaysDetailForm form = new WorkDaysDetailForm()) {
                form.Current = workDayType;
                form.ShowDialog();
            }
        }

        public Calendar Calendar {
            get { return calendar; }
        }

        /// <summary>
        /// The drop point arrives in screen coordinates and is converted to calendar client
        /// coordinates before hit-testing. Any view type other than the enum's zero value resolves
        /// a single day and applies the type through AddDay. The zero value looks for a
        /// TimelineDayView and hands the drop to WorkDayDropped handlers, and it is ignored when no
        /// handler is attached.
        /// </summary>
        private void calendar_DragDrop(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(typeof(WorkDayType))) {
                Point screenPoint = new Point(e.X, e.Y);
                Point controlPoint = calendar.PointToClient(screenPoint);
                if (calendar.ViewType != default(CalendarViewType)) {
                    CalendarDay calendarDay = calendar.GetDayAt(controlPoint);
                    if (calendarDay != null) {
                        WorkDayType workDayType = e.Data.GetData(typeof(WorkDayType)) as WorkDayType;
                        AddDay(calendarDay, workDayType);
                    }
                } else {
                    TimelineDayView timelineView = calendar.GetDayViewAt(controlPoint) as TimelineDayView;
                    if (timelineView != null && workDayDropped != null) {
                        WorkDayType workDayType = e.Data.GetData(typeof(WorkDayType)) as WorkDayType;
                        workDayDropped(this, new EventArgs<KeyValuePair<WorkDayType, object>>(new KeyValuePair<WorkDayType, object>(workDayType, timelineView)));
                    }
                }
            }
        }

        /// <summary>
        /// Applies a dropped day type to one date. If the date has no day of this calendar, a new
        /// day is added. A one-off day is deleted and replaced. For a recurring day, the dialog
        /// decides between an exception for this date and changing the type of the whole series.
        /// </summary>
        private void AddDay(CalendarDay calendarDay, WorkDayType workDayType) {
            // A day whose CaledarId differs from current's Id comes from a layer calendar, so it
            // falls to the last branch. That branch adds a day for current on the same date, which
            // takes precedence over the layer's day in this calendar's own Days.
            WorkCalendarDay workCalendarDay = calendarDay.Tag as WorkCalendarDay;
            if (workCalendarDay != null && workCalendarDay.CaledarId == current.Id) {
                if (workCalendarDay.IsPeriodic) {
                    using (CalendarPeriodicDialog dialog = new CalendarPeriodicDialog(workCalendarDay.Date.ToLongDateString(), workCalendarDay.PeriodicDay.Date.ToLongDateString(), false)) {
                        if (dialog.ShowDialog() == DialogResult.OK) {
                            // Individual adds an own one-off day for this date only, leaving the
                            // series untouched; otherwise the series' source day gets the new
                            // type, so every date it covers changes.
                            if (dialog.Individual) {
                                WorkCalendarDay newDay = WorkCalendarDaysDb.NewItem();
                                newDay.Date = calendarDay.Date.GetDateTime();
                                newDay.CaledarId = current.Id;
                                newDay.WorkDayId = workDayType.Id;
                                Current.Days.Add(newDay);
                            } else {
                                workCalendarDay.PeriodicDay.WorkDayId = workDayType.Id;
                            }
                        }
                    }
                } else {
                    // The old one-off day is deleted and a new one is built, rather than the old
                    // day's WorkDayId being changed.
                    workCalendarDay.Delete();
                    WorkCalendarDay newDay = WorkCalendarDaysDb.NewItem();
                    newDay.Date = calendarDay.Date.GetDateTime();
                    newDay.CaledarId = current.Id;
                    newDay.WorkDayId = workDayType.Id;
                    Current.Days.Add(newDay);
                }
            } else {
                WorkCalendarDay newDay = WorkCalendarDaysDb.NewItem();
                newDay.Date = calendarDay.Date.GetDateTime();
                newDay.CaledarId = current.Id;
                newDay.WorkDayId = workDayType.Id;
                Current.Days.Add(newDay);
            }
            
            // Runs even when the periodic dialog was cancelled, so a cancelled drop still raises
            // DirtyChanged and redraws.
            SetDirty(true);
            UpdateUI();
        }

        private void gridWorkDayTypes_DragEnter(object sender, DragEventArgs e) {
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// A left-button move over a data row starts the drag with the row's bound item. Header
        /// hits give RowIndex -1 and are skipped, and DoDragDrop returns only when the drag ends.
        /// </summary>
        private void gridWorkDayTypes_MouseMove(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                DataGridView.HitTestInfo info = gridWorkDayTypes.HitTest(e.X, e.Y);
                if (info.RowIndex >= 0) {
                    object item = GridUtil.GetDataBountItem(gridWorkDayTypes, info.RowIndex);
                    if (item != null) {
                        gridWorkDayTypes.DoDragDrop(item, DragDropEffects.Copy);
                    }
                }
            }
        }

        /// <summary>
        /// Only stored; assigning it does not redraw the calendar.
        /// </summary>
        public DateTime Date {
            get { return date; }
            set {
                date = value;
            }
        }

        public ToolStrip ToolStrip {
            get { return toolStrip2; }
        }

        /// <summary>
        /// Lets the owner clear the flag after saving, without raising DirtyChanged.
        /// </summary>
        public bool IsDirty {
            get { return isDirty; }
            set { isDirty = value; }
        }

        /// <summary>
        /// Assigning runs UpdateUI straight away; it does not reset IsDirty.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WorkCalendar Current {
            get { return current; }
            set {
                current = value;
                UpdateUI();
            }
        }

        /// <summary>
        /// A period change (for example moving to the next month) refreshes only the days, not the
        /// layer list or the caption.
        /// </summary>
        private void calendar_PeriodChanged(object sender, EventArgs e) {
            UpdateDays();
        }

        private void SetDirty(bool value) {
            isDirty = value;
            EventUtil.Invoke(DirtyChangedEvent, this);
        }

        /// <summary>
        /// Refreshes everything from current, the same as after an edit.
        /// </summary>
        private void OnDateChanged(object sender, EventArgs e) {
            UpdateUI();
        }

        /// <summary>
        /// Asks for one day type and adds one new day of that type per selected date, all owned by
        /// Current. Nothing changes if the selector is cancelled; for 3 selected dates, 3 days are
        /// added and DirtyChanged fires once.
        /// </summary>
        private void AddNewDays(CalendarDay[] selectedDays) {
            using (WorkDaysSelector dialog = new WorkDaysSelector()) {
                dialog.Fill();
                if (dialog.ShowDialog() == DialogResult.OK) {
                    WorkDayType workDayType = dialog.SelectedItem;
                    string id = Current.Id;
                    foreach (CalendarDay calendarDay in selectedDays) {
                        WorkCalendarDay newDay = WorkCalendarDaysDb.NewItem();
                        newDay.Date = calendarDay.Date.GetDateTime();
                        newDay.CaledarId = id;
                        newDay.WorkDayId = workDayType.Id;
                        Current.Days.Add(newDay);
                    }

                    SetDirty(true);
                    UpdateUI();
                }
            }
        }

        /// <summary>
        /// After one confirmation for the whole selection, each selected day with a WorkCalendarDay
        /// tag is handled by owner. A day shown from a layer calendar cannot be deleted here.
        /// Instead a new day for Current is added on that date with the same type, with
        /// DayToMakeEmpty holding the layer day's Id.
        /// </summary>
        private void DeleteDays(ReadOnlyCollection<CalendarDay> selectedDays) {
            if (AppMsgBox.AskRemoveSelectedItems()) {
                foreach (CalendarDay calendarDay in selectedDays) {
                    WorkCalendarDay workCalendarDay = calendarDay.Tag as WorkCalendarDay;
                    if (workCalendarDay != null) {
                        if (workCalendarDay.CaledarId != Current.Id) {
                            WorkCalendarDay dayToDelete = WorkCalendarDaysDb.NewItem();
                            dayToDelete.Date = workCalendarDay.Date;
                            // For a layer's recurring day the type is taken from its series'
                            // source day.
                            dayToDelete.WorkDayId = workCalendarDay.IsPeriodic ? workCalendarDay.PeriodicDay.WorkDayId : workCalendarDay.WorkDayId;
                            dayToDelete.CaledarId = Current.Id;
                            dayToDelete.DayToMakeEmpty = workCalendarDay.Id;
                            Current.Days.Add(dayToDelete);
                        } else {
                            // For an own recurring day, Individual blanks only this date by adding
                            // a day whose DayToMakeEmpty points at the series' source day. The
                            // other choice deletes the whole series.
                            if (workCalendarDay.IsPeriodic) {
                                using (CalendarPeriodicDialog dialog = new CalendarPeriodicDialog(workCalendarDay.Date.ToLongDateString(), workCalendarDay.PeriodicDay.Date.ToLongDateString(), true)) {
                                    if (dialog.ShowDialog() == DialogResult.OK) {
                                        if (dialog.Individual) {
                                            WorkCalendarDay dayToDelete = WorkCalendarDaysDb.NewItem();
                                            dayToDelete.Date = workCalendarDay.Date;
                                            dayToDelete.CaledarId = Current.Id;
                                            dayToDelete.DayToMakeEmpty = workCalendarDay.PeriodicDay.Id;
                                            dayToDelete.WorkDayId = workCalendarDay.PeriodicDay.WorkDayId;
                                            Current.Days.Add(dayToDelete);
                                        } else {
                                            workCalendarDay.PeriodicDay.Delete();
                                        }
                                    }
                                }
                            } else {
                                workCalendarDay.Delete();
                            }
                        }
                    }
                }

                // Runs once after the loop whenever the confirmation was accepted, even if every
                // periodic dialog was cancelled.
                SetDirty(true);
                UpdateUI();
            }
        }

		
		/// <summary>
		/// In Normal mode the next UpdateUI overwrites a caption set here.
		/// </summary>
		public string Caption {
		    get { return captionPane1.Text; }
		    set {
		        captionPane1.Text = value;
		    }
		}
		
		
		/// <summary>
		/// The days are always redrawn. PrivateCalendar also rebuilds the layers list, and Normal
		/// also rewrites the caption. CustomMode redraws the days only.
		/// </summary>
		private void UpdateUI() {
            UpdateDays();			
            if (viewType == ViewTypes.PrivateCalendar) {
                UpdateLayersListUI();
            } else if (viewType == ViewTypes.Normal) {
                CalendarViewType calendarViewType = calendar.ViewType;
                if (calendarViewType == CalendarViewType.CustomTimeline) {
                    // In the custom timeline the caption shows the calendar's current date as text
                    // instead of a calendar name.
                    captionPane1.Text = calendar.Date.ToLongString();
                } else {
                    captionPane1.Text = current != null ? current.Description : "Calendario Genérico";
                }                
            }
		}

        /// <summary>
        /// WorkCalendarUtil.UpdateCalendar fills the calendar control from current; each redraw in
        /// this control goes through here.
        /// </summary>
        private void UpdateDays() {
		    WorkCalendarUtil.UpdateCalendar(calendar, current);
        }

        /// <summary>
        /// The list is rebuilt from scratch, one item per layer in the layers' default view. Each
        /// item's Tag holds the WorkCalendarLayer so that reordering and deleting can reach it.
        /// </summary>
        private void UpdateLayersListUI() {
            listViewExtended1.Items.Clear();
            if(current == null) {
                return;
            }
			
            EntityList<WorkCalendarLayer> layers = Current.Layers.GetDefaultView();
            foreach (WorkCalendarLayer layer in layers) {
                ListViewItem item = new ListViewItem(layer.LayerCalendar.Description);
                item.Tag = layer;
                listViewExtended1.Items.Add(item);
            }
            listViewExtended1.Invalidate();
        }

        /// <summary>
        /// A day with nothing in its tag gets a new own day; one with a tag goes through the
        /// ownership checks in the overload below.
        /// </summary>
        private void OnDayDoubleClick(object sender, EventArgs<CalendarDay> e) {
            if (e.Item.Tag != null) {
                OnDayDoubleClick(e.Item);
            } else {
                AddNewDay(e.Item);
            }
        }

        /// <summary>
        /// The new day is added to Current only when the detail form returns OK, so a cancelled
        /// form leaves Days unchanged.
        /// </summary>
        private void AddNewDay(CalendarDay calendarDay) {
            WorkCalendarDay newDay = WorkCalendarDaysDb.NewItem();
            newDay.Date = calendarDay.Date.GetDateTime();
            newDay.CaledarId = Current.Id;
            using (WorkCalendarDaysDetailForm detailForm = new WorkCalendarDaysDetailForm()) {
                detailForm.Current = newDay;
                if (detailForm.ShowDialog() == DialogResult.OK) {
                    Current.Days.Add(newDay);
                    SetDirty(true);
                    UpdateUI();
                }
            }
        }

        /// <summary>
        /// For a recurring day the form edits the series' source day, so changes apply to every
        /// date in the series.
        /// </summary>
        private void EditDay(WorkCalendarDay day) {
            using (WorkCalendarDaysDetailForm detailForm = new WorkCalendarDaysDetailForm()) {
                if (day.IsPeriodic) {
                    detailForm.Current = day.PeriodicDay;
                } else {
                    detailForm.Current = day;
                }
                if (detailForm.ShowDialog() == DialogResult.OK) {
                    SetDirty(true);
                    UpdateUI();
                }
            }
        }

        /// <summary>
        /// A day from a layer calendar, or a tag that is not a WorkCalendarDay, gets a new own day
        /// instead of an edit. For an own recurring day, Individual adds a one-off day for this
        /// date, and the other choice edits the whole series.
        /// </summary>
        private void OnDayDoubleClick(CalendarDay monthCalendarDay) {
            WorkCalendarDay day = monthCalendarDay.Tag as WorkCalendarDay;
            if (day == null || day.CaledarId != Current.Id) {
                AddNewDay(monthCalendarDay);
            } else if (day.IsPeriodic) {
                using (CalendarPeriodicDialog dialog = new CalendarPeriodicDialog(day.Date.ToLongDateString(), day.PeriodicDay.Date.ToLongDateString(), false)) {
                    if (dialog.ShowDialog() == DialogResult.OK) {
                        if (dialog.Individual) {
                            AddNewDay(monthCalendarDay);
                        } else {
                            EditDay(day);
                        }
                    }
                }
            } else {
                EditDay(day);
            }
        }

        private void buttonAddLayer_Click(object sender, System.EventArgs e) {
            AddLayer();
        }

        /// <summary>
        /// Offers only calendars listed with isEmployeeCalendar false. The choice is refused if
        /// current already contains it. It is also refused if the chosen calendar, once its days
        /// and layers are loaded for the year of date, contains current's Id, which would make a
        /// circular reference.
        /// </summary>
        private void AddLayer() {
			using (WorkCalendarsListForm listForm = new WorkCalendarsListForm()) {
                listForm.SelectItemMode = true;
			    listForm.Fill("isEmployeeCalendar", false);
				if (listForm.ShowDialog() == DialogResult.OK) {
				    WorkCalendar workCalendar = this.Current;
                    if (workCalendar.Contains(listForm.SelectedItem.Id)) {
                        AppMsgBox.ShowInfo("El calendario ya contiene la capa seleccionada");
                    } else {
                        WorkCalendarLayer layer = WorkCalendarLayersDb.NewItem();
                        layer.CaledarId = workCalendar.Id;
                        layer.LayerCalendar = listForm.SelectedItem;
                        // Starts below any index that UpdateLayerIndexes assigns (0 and up); the
                        // layer is inserted at position 0 before SortLayerIndexes runs.
                        layer.LayerIndex = -1;
                        layer.LayerCalendarId = listForm.SelectedItem.Id;
                        layer.CalendarDescription = listForm.SelectedItem.Description;
                        DatePeriod period = DateUtil.GetYearDatePeriod(date);
                        WorkCalendarsDb.FillDays(layer.LayerCalendar, period);
                        WorkCalendarsDb.FillLayers(layer.LayerCalendar, false, period);
                        if (layer.LayerCalendar.Contains(workCalendar.Id)) {
                            AppMsgBox.ShowInfo("El calendario seleccionado no se puede añadir por que crearía una referencia circular");
                        } else {
                            workCalendar.Layers.Insert(0, layer);
                            workCalendar.SortLayerIndexes();
                            SetDirty(true);
                            UpdateUI();
                        }
                    }
				}
			}
		}

        /// <summary>
        /// Writes each list position into its layer's LayerIndex, so the top item gets 0. For
        /// example, dragging the third of three layers to the top gives it 0 and the other two 1
        /// and 2. Sorting and redrawing then rebuild the list in that order.
        /// </summary>
        public void UpdateLayerIndexes() {
            for (int i = 0; i < listViewExtended1.Items.Count; i++) {
                ((WorkCalendarLayer)listViewExtended1.Items[i].Tag).LayerIndex = i;
            }
            current.SortLayerIndexes();
            UpdateUI();
        }

        /// <summary>
        /// Called after the user reorders the layers list by drag; the new order is made permanent
        /// and flagged as a change.
        /// </summary>
        private void listViewExtended1_AfterListReorder(object sender, EventArgs e) {
            UpdateLayerIndexes();
            SetDirty(true);
        }

        private void buttonDeleteLayer_Click(object sender, System.EventArgs e) {
            DeleteLayer();
        }

        /// <summary>
        /// Calls Delete on the entity in each selected item's Tag, then rebuilds the list from the
        /// layers' default view.
        /// </summary>
        private void DeleteLayer() {
            foreach (ListViewItem item in listViewExtended1.SelectedItems) {
                ((Entity)item.Tag).Delete();
            }
            SetDirty(true);
            UpdateUI();
        }

        /// <summary>
        /// Toggles the day-type panel and relabels its button to match the new state.
        /// </summary>
        private void toolStripButton2_Click(object sender, System.EventArgs e) {
            splitContainer1.Panel2Collapsed = !splitContainer1.Panel2Collapsed;
            UpdateButtonShowWorkDayTyes();
        }

        /// <summary>
        /// The toolbar split-button items and the calendar's context-menu items set the same four
        /// view types. Each change raises ViewTypeChanged, which reloads the day-type grid.
        /// </summary>
        private void vistaSemanaLineaDeTiempoToolStripMenuItem_Click(object sender, System.EventArgs e) {
            calendar.ViewType = CalendarViewType.WeekTimeline;
        }

        private void vistaMesLíneaDeTiempoToolStripMenuItem_Click(object sender, System.EventArgs e) {
            calendar.ViewType = CalendarViewType.MonthTimeline;
        }

        private void vistaMesToolStripMenuItem_Click(object sender, System.EventArgs e) {
            calendar.ViewType = CalendarViewType.Month;
        }

        private void vistaAñoToolStripMenuItem_Click(object sender, System.EventArgs e) {
            calendar.ViewType = CalendarViewType.Year;
        }

        /// <summary>
        /// Toggles the layers list panel and relabels its button to match.
        /// </summary>
        private void toolStripButton1_Click(object sender, System.EventArgs e) {
            splitContainer2.Panel2Collapsed = !splitContainer2.Panel2Collapsed;
            UpdateButtonShowGenericCalendarsText();
        }

        private void vistaMesToolStripMenuItem1_Click(object sender, EventArgs e) {
            calendar.ViewType = CalendarViewType.Month;
        }


        private void vistaAñoToolStripMenuItem1_Click(object sender, EventArgs e) {
            calendar.ViewType = CalendarViewType.Year;
        }


        private void vistaLíneaDeTiempoToolStripMenuItem_Click(object sender, EventArgs e) {
            calendar.ViewType = CalendarViewType.MonthTimeline;
        }


        private void vistaLíneaDeTiempoSemanaToolStripMenuItem_Click(object sender, EventArgs e) {
            calendar.ViewType = CalendarViewType.WeekTimeline;
        }

        /// <summary>
        /// Edits the selected day if its tag is a WorkCalendarDay, whichever calendar it belongs
        /// to, and otherwise adds a new own day for that date.
        /// </summary>
        private void editarToolStripMenuItem_Click(object sender, EventArgs e) {
		    CalendarDay monthCalendarDay = calendar.SelectedDay;
		    if (monthCalendarDay != null) {
		        WorkCalendarDay day = monthCalendarDay.Tag as WorkCalendarDay;
		        if (day != null) {
		            EditDay(day);
		        } else {
		            AddNewDay(monthCalendarDay);
		        }
		    }
		}

        /// <summary>
        /// Deletes every selected day, not just the one under the mouse.
        /// </summary>
        private void eliminarToolStripMenuItem_Click(object sender, EventArgs e) {
		    DeleteDays(calendar.SelectedDays);
		}

        private void gridWorkDayTypes_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
		    WorkDayType workDayType = GridUtil.GetDataBountItem(gridWorkDayTypes, e.RowIndex) as WorkDayType;
		    if (workDayType != null) {
		        ShowWorkDay(workDayType);
            }
		}

        /// <summary>
        /// Opens the day-type form for the selected day's type; nothing is marked dirty.
        /// </summary>
        private void verJornadaToolStripMenuItem_Click(object sender, EventArgs e) {
            CalendarDay day = calendar.SelectedDay;
            if (day != null) {
                WorkCalendarDay workCalendarDay = day.Tag as WorkCalendarDay;
                if (workCalendarDay != null && workCalendarDay.WorkDayType != null) {
                    ShowWorkDay(workCalendarDay.WorkDayType);
                }
            }            
        }

        /// <summary>
        /// Clicking the main part of the split button opens the same drop-down as its arrow.
        /// </summary>
        private void toolStripSplitButton1_ButtonClick(object sender, EventArgs e) {
            toolStripSplitButton1.ShowDropDown();
        }

        /// <summary>
        /// The new name goes straight into current's description and the caption, without calling
        /// UpdateUI.
        /// </summary>
        private void buttonEditName_Click(object sender, EventArgs e) {
            using (CalendarNameForm dialog = new CalendarNameForm()) {
                dialog.CalendarName = current.Description;
                if (dialog.ShowDialog() == DialogResult.OK) {
                    current.Description = dialog.CalendarName;
                    captionPane1.Text = dialog.CalendarName;
                    SetDirty(true);
                }
            }
		}

        private void captionPane1_Load(object sender, EventArgs e) {
        }

        /// <summary>
        /// The wait cursor is set on this control and its top-level form, and DoEvents lets it
        /// appear before the calendar is rendered to a 605 by 600 bitmap. The report viewer opens
        /// modelessly, and the finally block restores both cursors even if rendering throws.
        /// </summary>
        private void buttonPrint_Click(object sender, EventArgs e) {
            try {
                this.Cursor = Cursors.WaitCursor;
                this.TopLevelControl.Cursor = Cursors.WaitCursor;
                Application.DoEvents();
                var bitmap = calendar.GetBitmap(605, 600);
                var report = new CalendarRpt(bitmap);
                ReportViewer viewer = new ReportViewer();
                viewer.Icon = Global.Icon;
                viewer.Report = report;
                viewer.Show();
            } finally {
                this.Cursor = Cursors.Default;
                this.TopLevelControl.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns both context menus.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a top toolbar, then splitContainer1 with the calendar and layers list
        /// on the left and the day-type and incidence grids on the right. Both outer splitters fix
        /// Panel2, so the side panels keep their width when the control resizes, and the calendar
        /// starts in the Year view.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WorkCalendarCtrl));
            splitContainer1 = new SplitContainer();
            splitContainer2 = new SplitContainer();
            calendar = new Calendar();
            contextMenuStrip1 = new ContextMenuStrip(components);
            vistaMesToolStripMenuItem1 = new ToolStripMenuItem();
            vistaAñoToolStripMenuItem1 = new ToolStripMenuItem();
            vistaLíneaDeTiempoToolStripMenuItem = new ToolStripMenuItem();
            vistaLíneaDeTiempoSemanaToolStripMenuItem = new ToolStripMenuItem();
            captionPane1 = new CaptionPane();
            listViewExtended1 = new ListViewExtended();
            toolStrip1 = new ToolStrip();
            toolStripButton5 = new ToolStripButton();
            toolStripButton4 = new ToolStripButton();
            captionPane2 = new CaptionPane();
            splitContainerItemTypes = new SplitContainer();
            gridWorkDayTypes = new DataGridView();
            captionPaneWorkDayTypes = new CaptionPane();
            gridIncidenceTypes = new DataGridView();
            captionPaneIncidenceTypes = new CaptionPane();
            toolStrip2 = new ToolStrip();
            toolStripSplitButton1 = new ToolStripSplitButton();
            vistaMesToolStripMenuItem = new ToolStripMenuItem();
            vistaAñoToolStripMenuItem = new ToolStripMenuItem();
            vistaMesLíneaDeTiempoToolStripMenuItem = new ToolStripMenuItem();
            vistaSemanaLineaDeTiempoToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            buttonShowGenericCalendars = new ToolStripButton();
            buttonShowWorkDays = new ToolStripButton();
            buttonEditName = new ToolStripButton();
            contextMenuStripEdit = new ContextMenuStrip(components);
            editarToolStripMenuItem = new ToolStripMenuItem();
            eliminarToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            verJornadaToolStripMenuItem = new ToolStripMenuItem();
            buttonPrint = new ToolStripButton();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            contextMenuStrip1.SuspendLayout();
            toolStrip1.SuspendLayout();
            splitContainerItemTypes.Panel1.SuspendLayout();
            splitContainerItemTypes.Panel2.SuspendLayout();
            splitContainerItemTypes.SuspendLayout();
            ((ISupportInitialize)gridWorkDayTypes).BeginInit();
            ((ISupportInitialize)gridIncidenceTypes).BeginInit();
            toolStrip2.SuspendLayout();
            contextMenuStripEdit.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.FixedPanel = FixedPanel.Panel2;
            splitContainer1.Location = new Point(0, 25);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(splitContainer2);
            splitContainer1.Panel2.Controls.Add(splitContainerItemTypes);
            splitContainer1.Size = new Size(838, 493);
            splitContainer1.SplitterDistance = 639;
            splitContainer1.TabIndex = 8;
            // 
            // splitContainer2
            // 
            splitContainer2.Dock = DockStyle.Fill;
            splitContainer2.FixedPanel = FixedPanel.Panel2;
            splitContainer2.Location = new Point(0, 0);
            splitContainer2.Margin = new Padding(3, 0, 3, 3);
            splitContainer2.Name = "splitContainer2";
            splitContainer2.Panel1.Controls.Add(calendar);
            splitContainer2.Panel1.Controls.Add(captionPane1);
            splitContainer2.Panel2.Controls.Add(listViewExtended1);
            splitContainer2.Panel2.Controls.Add(toolStrip1);
            splitContainer2.Panel2.Controls.Add(captionPane2);
            splitContainer2.Size = new Size(639, 493);
            splitContainer2.SplitterDistance = 426;
            splitContainer2.TabIndex = 0;
            // 
            // calendar
            // 
            calendar.AllowDrop = true;
            calendar.BackColor = Color.White;
            calendar.ContextMenuStrip = contextMenuStrip1;
            calendar.Dock = DockStyle.Fill;
            calendar.Location = new Point(0, 26);
            calendar.MinimumSize = new Size(130, 100);
            calendar.Name = "calendar";
            calendar.Size = new Size(426, 467);
            calendar.TabIndex = 1;
            calendar.Text = "calendar1";
            calendar.ViewType = CalendarViewType.Year;
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                vistaMesToolStripMenuItem1,
                vistaAñoToolStripMenuItem1,
                vistaLíneaDeTiempoToolStripMenuItem,
                vistaLíneaDeTiempoSemanaToolStripMenuItem});
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new Size(230, 92);
            // 
            // vistaMesToolStripMenuItem1
            // 
            vistaMesToolStripMenuItem1.Name = "vistaMesToolStripMenuItem1";
            vistaMesToolStripMenuItem1.Size = new Size(229, 22);
            vistaMesToolStripMenuItem1.Text = "Vista Mes";
            vistaMesToolStripMenuItem1.Click += new EventHandler(vistaMesToolStripMenuItem1_Click);
            // 
            // vistaAñoToolStripMenuItem1
            // 
            vistaAñoToolStripMenuItem1.Name = "vistaAñoToolStripMenuItem1";
            vistaAñoToolStripMenuItem1.Size = new Size(229, 22);
            vistaAñoToolStripMenuItem1.Text = "Vista Año";
            vistaAñoToolStripMenuItem1.Click += new EventHandler(vistaAñoToolStripMenuItem1_Click);
            // 
            // vistaLíneaDeTiempoToolStripMenuItem
            // 
            vistaLíneaDeTiempoToolStripMenuItem.Name = "vistaLíneaDeTiempoToolStripMenuItem";
            vistaLíneaDeTiempoToolStripMenuItem.Size = new Size(229, 22);
            vistaLíneaDeTiempoToolStripMenuItem.Text = "Vista Línea de Tiempo";
            vistaLíneaDeTiempoToolStripMenuItem.Click += new EventHandler(vistaLíneaDeTiempoToolStripMenuItem_Click);
            // 
            // vistaLíneaDeTiempoSemanaToolStripMenuItem
            // 
            vistaLíneaDeTiempoSemanaToolStripMenuItem.Name = "vistaLíneaDeTiempoSemanaToolStripMenuItem";
            vistaLíneaDeTiempoSemanaToolStripMenuItem.Size = new Size(229, 22);
            vistaLíneaDeTiempoSemanaToolStripMenuItem.Text = "Vista Línea de Tiempo Semana";
            vistaLíneaDeTiempoSemanaToolStripMenuItem.Click += new EventHandler(vistaLíneaDeTiempoSemanaToolStripMenuItem_Click);
            // 
            // captionPane1
            // 
            captionPane1.AllowActive = false;
            captionPane1.AntiAlias = false;
            captionPane1.Caption = "Calendario";
            captionPane1.Dock = DockStyle.Top;
            captionPane1.Font = new Font("Tahoma", 13f, FontStyle.Bold);
            captionPane1.Image = null;
            captionPane1.InactiveGradientHighColor = Color.FromArgb(168, 167, 191);
            captionPane1.InactiveGradientLowColor = Color.FromArgb(112, 111, 145);
            captionPane1.Location = new Point(0, 0);
            captionPane1.Name = "captionPane1";
            captionPane1.Size = new Size(426, 26);
            captionPane1.TabIndex = 0;
            captionPane1.Load += new EventHandler(captionPane1_Load);
            // 
            // listViewExtended1
            // 
            listViewExtended1.AllowDrop = true;
            listViewExtended1.DataSource = null;
            listViewExtended1.Dock = DockStyle.Fill;
            listViewExtended1.FullRowSelect = true;
            listViewExtended1.GroupingKeyProperty = null;
            listViewExtended1.Location = new Point(0, 51);
            listViewExtended1.Name = "listViewExtended1";
            listViewExtended1.SelectedItem = null;
            listViewExtended1.ShowGroups = false;
            listViewExtended1.Size = new Size(209, 442);
            listViewExtended1.TabIndex = 4;
            listViewExtended1.UseCompatibleStateImageBehavior = false;
            listViewExtended1.UseGroups = false;
            listViewExtended1.View = View.Details;
            // 
            // toolStrip1
            // 
            toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip1.Items.AddRange(new ToolStripItem[] {
                toolStripButton5,
                toolStripButton4});
            toolStrip1.Location = new Point(0, 26);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(209, 25);
            toolStrip1.TabIndex = 6;
            toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton5
            // 
            toolStripButton5.Image = (Image)resources.GetObject("toolStripButton5.Image");
            toolStripButton5.ImageTransparentColor = Color.Magenta;
            toolStripButton5.Name = "toolStripButton5";
            toolStripButton5.Size = new Size(58, 22);
            toolStripButton5.Text = "Añadir";
            toolStripButton5.Click += new EventHandler(buttonAddLayer_Click);
            // 
            // toolStripButton4
            // 
            toolStripButton4.Image = (Image)resources.GetObject("toolStripButton4.Image");
            toolStripButton4.ImageTransparentColor = Color.Magenta;
            toolStripButton4.Name = "toolStripButton4";
            toolStripButton4.Size = new Size(63, 22);
            toolStripButton4.Text = "Eliminar";
            toolStripButton4.Click += new EventHandler(buttonDeleteLayer_Click);
            // 
            // captionPane2
            // 
            captionPane2.AllowActive = false;
            captionPane2.AntiAlias = false;
            captionPane2.Caption = "Calendarios Genéricos";
            captionPane2.Dock = DockStyle.Top;
            captionPane2.Font = new Font("Tahoma", 13f, FontStyle.Bold);
            captionPane2.Image = null;
            captionPane2.InactiveGradientHighColor = Color.FromArgb(168, 167, 191);
            captionPane2.InactiveGradientLowColor = Color.FromArgb(112, 111, 145);
            captionPane2.Location = new Point(0, 0);
            captionPane2.Name = "captionPane2";
            captionPane2.Size = new Size(209, 26);
            captionPane2.TabIndex = 5;
            // 
            // splitContainerItemTypes
            // 
            splitContainerItemTypes.Dock = DockStyle.Fill;
            splitContainerItemTypes.Location = new Point(0, 0);
            splitContainerItemTypes.Name = "splitContainerItemTypes";
            splitContainerItemTypes.Orientation = Orientation.Horizontal;
            splitContainerItemTypes.Panel1.Controls.Add(gridWorkDayTypes);
            splitContainerItemTypes.Panel1.Controls.Add(captionPaneWorkDayTypes);
            splitContainerItemTypes.Panel2.Controls.Add(gridIncidenceTypes);
            splitContainerItemTypes.Panel2.Controls.Add(captionPaneIncidenceTypes);
            splitContainerItemTypes.Size = new Size(195, 493);
            splitContainerItemTypes.SplitterDistance = 246;
            splitContainerItemTypes.TabIndex = 2;
            // 
            // gridWorkDayTypes
            // 
            gridWorkDayTypes.AllowDrop = true;
            gridWorkDayTypes.BackgroundColor = Color.White;
            gridWorkDayTypes.BorderStyle = BorderStyle.Fixed3D;
            gridWorkDayTypes.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridWorkDayTypes.Dock = DockStyle.Fill;
            gridWorkDayTypes.Location = new Point(0, 26);
            gridWorkDayTypes.Name = "gridWorkDayTypes";
            gridWorkDayTypes.Size = new Size(195, 220);
            gridWorkDayTypes.TabIndex = 1;
            gridWorkDayTypes.CellDoubleClick += new DataGridViewCellEventHandler(gridWorkDayTypes_CellDoubleClick);
            // 
            // captionPaneWorkDayTypes
            // 
            captionPaneWorkDayTypes.AllowActive = false;
            captionPaneWorkDayTypes.AntiAlias = false;
            captionPaneWorkDayTypes.Caption = "Tipos de Jornadas";
            captionPaneWorkDayTypes.Dock = DockStyle.Top;
            captionPaneWorkDayTypes.Font = new Font("Tahoma", 13f, FontStyle.Bold);
            captionPaneWorkDayTypes.Image = null;
            captionPaneWorkDayTypes.InactiveGradientHighColor = Color.FromArgb(168, 167, 191);
            captionPaneWorkDayTypes.InactiveGradientLowColor = Color.FromArgb(112, 111, 145);
            captionPaneWorkDayTypes.Location = new Point(0, 0);
            captionPaneWorkDayTypes.Name = "captionPaneWorkDayTypes";
            captionPaneWorkDayTypes.Size = new Size(195, 26);
            captionPaneWorkDayTypes.TabIndex = 0;
            // 
            // gridIncidenceTypes
            // 
            gridIncidenceTypes.BackgroundColor = Color.White;
            gridIncidenceTypes.BorderStyle = BorderStyle.Fixed3D;
            gridIncidenceTypes.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridIncidenceTypes.Dock = DockStyle.Fill;
            gridIncidenceTypes.Location = new Point(0, 26);
            gridIncidenceTypes.Name = "gridIncidenceTypes";
            gridIncidenceTypes.Size = new Size(195, 217);
            gridIncidenceTypes.TabIndex = 3;
            // 
            // captionPaneIncidenceTypes
            // 
            captionPaneIncidenceTypes.AllowActive = false;
            captionPaneIncidenceTypes.AntiAlias = false;
            captionPaneIncidenceTypes.Caption = "Tipos de Incidencias";
            captionPaneIncidenceTypes.Dock = DockStyle.Top;
            captionPaneIncidenceTypes.Font = new Font("Tahoma", 13f, FontStyle.Bold);
            captionPaneIncidenceTypes.Image = null;
            captionPaneIncidenceTypes.InactiveGradientHighColor = Color.FromArgb(168, 167, 191);
            captionPaneIncidenceTypes.InactiveGradientLowColor = Color.FromArgb(112, 111, 145);
            captionPaneIncidenceTypes.Location = new Point(0, 0);
            captionPaneIncidenceTypes.Name = "captionPaneIncidenceTypes";
            captionPaneIncidenceTypes.Size = new Size(195, 26);
            captionPaneIncidenceTypes.TabIndex = 2;
            // 
            // toolStrip2
            // 
            toolStrip2.Items.AddRange(new ToolStripItem[] {
                toolStripSplitButton1,
                toolStripSeparator1,
                buttonShowGenericCalendars,
                buttonShowWorkDays,
                buttonEditName,
                buttonPrint});
            toolStrip2.Location = new Point(0, 0);
            toolStrip2.Name = "toolStrip2";
            toolStrip2.Size = new Size(838, 25);
            toolStrip2.TabIndex = 3;
            // 
            // toolStripSplitButton1
            // 
            toolStripSplitButton1.DropDownItems.AddRange(new ToolStripItem[] {
                vistaMesToolStripMenuItem,
                vistaAñoToolStripMenuItem,
                vistaMesLíneaDeTiempoToolStripMenuItem,
                vistaSemanaLineaDeTiempoToolStripMenuItem});
            toolStripSplitButton1.Image = (Image)resources.GetObject("toolStripSplitButton1.Image");
            toolStripSplitButton1.ImageTransparentColor = Color.Magenta;
            toolStripSplitButton1.Name = "toolStripSplitButton1";
            toolStripSplitButton1.Size = new Size(62, 22);
            toolStripSplitButton1.Text = "Vista";
            toolStripSplitButton1.ButtonClick += new EventHandler(toolStripSplitButton1_ButtonClick);
            // 
            // vistaMesToolStripMenuItem
            // 
            vistaMesToolStripMenuItem.Name = "vistaMesToolStripMenuItem";
            vistaMesToolStripMenuItem.Size = new Size(203, 22);
            vistaMesToolStripMenuItem.Text = "Mes";
            vistaMesToolStripMenuItem.Click += new EventHandler(vistaMesToolStripMenuItem_Click);
            // 
            // vistaAñoToolStripMenuItem
            // 
            vistaAñoToolStripMenuItem.Name = "vistaAñoToolStripMenuItem";
            vistaAñoToolStripMenuItem.Size = new Size(203, 22);
            vistaAñoToolStripMenuItem.Text = "Año";
            vistaAñoToolStripMenuItem.Click += new EventHandler(vistaAñoToolStripMenuItem_Click);
            // 
            // vistaMesLíneaDeTiempoToolStripMenuItem
            // 
            vistaMesLíneaDeTiempoToolStripMenuItem.Name = "vistaMesLíneaDeTiempoToolStripMenuItem";
            vistaMesLíneaDeTiempoToolStripMenuItem.Size = new Size(203, 22);
            vistaMesLíneaDeTiempoToolStripMenuItem.Text = "Mes Línea de Tiempo";
            vistaMesLíneaDeTiempoToolStripMenuItem.Click += new EventHandler(vistaMesLíneaDeTiempoToolStripMenuItem_Click);
            // 
            // vistaSemanaLineaDeTiempoToolStripMenuItem
            // 
            vistaSemanaLineaDeTiempoToolStripMenuItem.Name = "vistaSemanaLineaDeTiempoToolStripMenuItem";
            vistaSemanaLineaDeTiempoToolStripMenuItem.Size = new Size(203, 22);
            vistaSemanaLineaDeTiempoToolStripMenuItem.Text = "Semana Línea de Tiempo";
            vistaSemanaLineaDeTiempoToolStripMenuItem.Click += new EventHandler(vistaSemanaLineaDeTiempoToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 25);
            // 
            // buttonShowGenericCalendars
            // 
            buttonShowGenericCalendars.Image = (Image)resources.GetObject("buttonShowGenericCalendars.Image");
            buttonShowGenericCalendars.ImageTransparentColor = Color.Magenta;
            buttonShowGenericCalendars.Name = "buttonShowGenericCalendars";
            buttonShowGenericCalendars.Size = new Size(152, 22);
            buttonShowGenericCalendars.Text = "Ver Calendarios Genéricos";
            buttonShowGenericCalendars.Click += new EventHandler(toolStripButton1_Click);
            // 
            // buttonShowWorkDays
            // 
            buttonShowWorkDays.Image = (Image)resources.GetObject("buttonShowWorkDays.Image");
            buttonShowWorkDays.ImageTransparentColor = Color.Magenta;
            buttonShowWorkDays.Name = "buttonShowWorkDays";
            buttonShowWorkDays.Size = new Size(118, 22);
            buttonShowWorkDays.Text = "Ver Tipos Jornadas";
            buttonShowWorkDays.TextAlign = ContentAlignment.MiddleLeft;
            buttonShowWorkDays.Click += new EventHandler(toolStripButton2_Click);
            // 
            // buttonEditName
            // 
            buttonEditName.Image = (Image)resources.GetObject("buttonEditName.Image");
            buttonEditName.ImageTransparentColor = Color.Magenta;
            buttonEditName.Name = "buttonEditName";
            buttonEditName.Size = new Size(106, 22);
            buttonEditName.Text = "Cambiar Nombre";
            buttonEditName.TextAlign = ContentAlignment.MiddleLeft;
            buttonEditName.Click += new EventHandler(buttonEditName_Click);
            // 
            // contextMenuStripEdit
            // 
            contextMenuStripEdit.Items.AddRange(new ToolStripItem[] {
                editarToolStripMenuItem,
                eliminarToolStripMenuItem,
                toolStripSeparator2,
                verJornadaToolStripMenuItem});
            contextMenuStripEdit.Name = "contextMenuStripEdit";
            contextMenuStripEdit.Size = new Size(144, 76);
            // 
            // editarToolStripMenuItem
            // 
            editarToolStripMenuItem.Name = "editarToolStripMenuItem";
            editarToolStripMenuItem.Size = new Size(143, 22);
            editarToolStripMenuItem.Text = "Editar";
            editarToolStripMenuItem.Click += new EventHandler(editarToolStripMenuItem_Click);
            // 
            // eliminarToolStripMenuItem
            // 
            eliminarToolStripMenuItem.Name = "eliminarToolStripMenuItem";
            eliminarToolStripMenuItem.Size = new Size(143, 22);
            eliminarToolStripMenuItem.Text = "Eliminar";
            eliminarToolStripMenuItem.Click += new EventHandler(eliminarToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(140, 6);
            // 
            // verJornadaToolStripMenuItem
            // 
            verJornadaToolStripMenuItem.Name = "verJornadaToolStripMenuItem";
            verJornadaToolStripMenuItem.Size = new Size(143, 22);
            verJornadaToolStripMenuItem.Text = "Ver Jornada";
            verJornadaToolStripMenuItem.Click += new EventHandler(verJornadaToolStripMenuItem_Click);
            // 
            // buttonPrint
            // 
            buttonPrint.Image = (Image)resources.GetObject("buttonPrint.Image");
            buttonPrint.ImageTransparentColor = Color.Magenta;
            buttonPrint.Name = "buttonPrint";
            buttonPrint.Size = new Size(65, 22);
            buttonPrint.Text = "Imprimir";
            buttonPrint.Click += new EventHandler(buttonPrint_Click);
            // 
            // WorkCalendarCtrl
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(splitContainer1);
            Controls.Add(toolStrip2);
            Name = "WorkCalendarCtrl";
            Size = new Size(838, 518);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            splitContainer2.Panel2.PerformLayout();
            splitContainer2.ResumeLayout(false);
            contextMenuStrip1.ResumeLayout(false);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            splitContainerItemTypes.Panel1.ResumeLayout(false);
            splitContainerItemTypes.Panel2.ResumeLayout(false);
            splitContainerItemTypes.ResumeLayout(false);
            ((ISupportInitialize)gridWorkDayTypes).EndInit();
            ((ISupportInitialize)gridIncidenceTypes).EndInit();
            toolStrip2.ResumeLayout(false);
            toolStrip2.PerformLayout();
            contextMenuStripEdit.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
