/*
 * Paints work calendars onto a calendar control and caches work day types by id. UpdateCalendar
 * clears the control's days. Then, for each non-empty day in the visible period, it looks up the
 * day type through the cache, colours the day and adds the periodic icon when it applies. It also
 * adds one item per work period and one per incidence, placing incidences on row 1. The cache is a
 * static dictionary that fills lazily from WorkDayTypesDb, and an entry is dropped when the
 * adapter reports that item updated. GetHoursFormated turns minute totals into the short or long
 * hour text used by the reports.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using SysMath = System.Math;

using Sellario;
using Sellario.Data;
using Sellario.WinForms;
using Sellario.DatabaseApp.WinForms;
using Sellario.ResourcesManagement;

using Manager = Sellario.ResourcesManagement.ResourcesManager;

namespace Sellario.PresenceControl
{
	public static class WorkCalendarUtil
	{
		/// <summary>
		/// Keyed by day type id; an entry is removed only through Reset.
		/// </summary>
		static Dictionary<int, WorkDayType> workDayTypes = new Dictionary<int, WorkDayType>();

		// A saved day type is dropped from the cache, so its new colour, periods and incidences show.
		static WorkCalendarUtil()
		{
			WorkDayTypesDb.Adapter.ItemUpdated += delegate(object sender, DatabaseApp.ItemUpdateEventArgs<WorkDayType> e) { Reset(e.Item); };
		}

		static Image _periodicIcon;
		
		public static Image PeriodicIcon
		{
			get
			{
				// Loaded on first access and then kept for the rest of the process.
				if (_periodicIcon == null)
					_periodicIcon = Manager.LoadImage("PresenceControl.Images.periodic2.png");
				return _periodicIcon;
			}
		}

		public static WorkDayType GetWorkDay(int id)
		{
			WorkDayType workDayType;
			// A miss goes to the database; a null result is not cached, so an unknown id is
			// queried again on every call.
			if (!workDayTypes.TryGetValue(id, out workDayType))
			{
				workDayType = WorkDayTypesDb.LoadById(id, false);
				if (workDayType != null)
					workDayTypes.Add(id, workDayType);
			}
			return workDayType;
		}

		public static bool IsCalendarUsedInLayer(string calendarId)
		{
			// True when at least one layer refers to this calendar id through layerCalendarId.
			WorkCalendarLayer layer = WorkCalendarLayersDb.LoadFirst("layerCalendarId", calendarId);
			return (layer != null);
		}
	        
		public static void Reset(WorkDayType day)
		{
			// An id that is not cached leaves the dictionary unchanged.
			if (workDayTypes.ContainsKey(day.Id))
				workDayTypes.Remove(day.Id);
		}

		public static void UpdateCalendar(Sellario.WinForms.Calendar calendar, WorkCalendar workCalendar)
		{
			try
			{
				// A null calendar leaves the control as it was; any exception while adding days is
				// logged and shown in a message box instead of propagating.
				if (workCalendar == null)
					return;
				AddDays(calendar, workCalendar);
				calendar.Reset();
				// Invalidate makes the control repaint with the days just added.
				calendar.Invalidate();
			}
			catch (Exception ex)
			{
				ExceptionHandler.LogAndMsgBox("Error cargando el calendario", ex);
			}
		}

		static void AddDays(Sellario.WinForms.Calendar calendar, WorkCalendar workCalendar)
		{
			// Cleared first so that days from a previous calendar or period do not remain.
			calendar.Days.Clear();
			
			Sellario.WinForms.CalendarDay day;
			WorkDayType workDayType;
			// Only days within the control's current Period are fetched.
			foreach (WorkCalendarDay workDay in workCalendar.GetDays(calendar.Period).Values)
			{
				if (workDay.IsEmptyDay)
					continue;
				day = calendar.Days[new Date(workDay.Date)];
				workDayType = GetWorkDay(workDay.WorkDayId);
				// A day whose day type was deleted is left blank.
				if (workDayType != null)
					AddDay(day, workDay, workDayType);
			}
		}

		public static void AddDay(Sellario.WinForms.CalendarDay calendarDay, WorkCalendarDay workCalendarDay, WorkDayType workDayType)
		{
			// Tag keeps the source WorkCalendarDay on the control's day.
			calendarDay.Tag = workCalendarDay;
			if (workCalendarDay.IsPeriodic)
				calendarDay.Image = PeriodicIcon;
			WorkCalendarUtil.AddDay(calendarDay, workDayType);
		}

		public static void AddDay(Sellario.WinForms.CalendarDay calendarDay, WorkDayType workDayType)
		{
			// The day type stores its colour as an ARGB integer.
			calendarDay.BackColor = Color.FromArgb(workDayType.Color);
			calendarDay.Description = workDayType.Description;
			WorkCalendarUtil.AddWorkPeriods(calendarDay, workDayType);
			WorkCalendarUtil.AddIncidences(calendarDay, workDayType);
		}

		public static void AddWorkPeriods(Sellario.WinForms.CalendarDay calendarDay, WorkDayType workDayType)
		{
			Sellario.WinForms.CalendarDayItem item;
			foreach (WorkDayPeriod workDayPeriod in workDayType.GetWorkPeriods())
			{
				item = new Sellario.WinForms.CalendarDayItem(
					workDayPeriod.StartTime.DateTime, workDayPeriod.EndTime.DateTime, workDayPeriod.PeriodTypeDescription);
				item.BackColor = workDayPeriod.Color;
				item.Tag = workDayType;
				calendarDay.AddItem(item);
			}
		}

		static void AddIncidences(Sellario.WinForms.CalendarDay calendarDay, WorkDayType workDayType)
		{
			// Minutes already taken by flexible incidences, so these stack one after another from
			// the day type's start time; e.g. flexible incidences of 30 and 45 minutes span
			// StartTime+0 to +30 and +30 to +75.
			int offset = 0;
			
			Time time;
			Sellario.WinForms.CalendarDayItem item;
			foreach (Incidence incidence in workDayType.Incidences)
			{
				if (incidence.Flexible)
				{
					time = workDayType.StartTime.AddMinutes(offset);

					item = new Sellario.WinForms.CalendarDayItem(
						time.DateTime, time.AddMinutes(incidence.Minutes).DateTime, incidence.IncidenceTypeDescription);
					offset += incidence.Minutes;
							
					item.BackColor = incidence.Color;
					item.Tag = workDayType;
					item.Row = 1;
					calendarDay.AddItem(item);
				}
				else
				{
					// Fixed incidences keep their own start and end times and do not move the
					// offset.
					Time start = incidence.StartTime.Value;
					Sellario.WinForms.CalendarDayItem it = new Sellario.WinForms.CalendarDayItem(
						start.DateTime, incidence.EndTime.Value.DateTime, incidence.IncidenceTypeDescription);
							
					it.BackColor = incidence.Color;
					it.Tag = workDayType;
					it.Row = 1;
					calendarDay.AddItem(it);
				}
			}
		}

		/// <summary>
		/// Hours are truncated toward zero and the minutes are made positive. For example, 135
		/// gives "02:15" or "2 horas y 15 minutos", -135 gives "-02:15" and -30 gives "-00:30".
		/// </summary>
		public static string GetHoursFormated(double totalMinutes, bool longFormat)
		{
			// The cast truncates toward zero and % keeps the sign of the dividend, so Abs makes
			// the minutes positive; e.g. -135 gives hours -2 and mins 15.
			int hours = (int)(totalMinutes / 60);
			int mins = SysMath.Abs((int)(totalMinutes % 60));
			// The sign is added only when hours is 0, because otherwise hours.ToString already
			// prints the minus; -30 gives hours 0 and mins 30, so "-" is needed.
			string sign = (hours == 0 && mins != 0 && totalMinutes < 0) ? "-" : "";
			if (longFormat)
			{
				if (mins != 0)
					return sign + hours.ToString() + " horas y " + mins.ToString() + " minutos";
				// With zero minutes any minus comes from hours itself, e.g. -120 gives "-2 horas".
				return hours + " horas";
			}
			// "00" pads to two digits, so 2 prints "02" and -2 prints "-02".
			return sign + hours.ToString("00") + ":" + mins.ToString("00");
		}
	}
}
