using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;
using System.Collections.Generic;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Calendario de trabajo: sus días y sus capas (otros calendarios que se ven debajo). Un calendario de empleado es propio de un empleado.
	/// </summary>
	[SecurityScope("Calendarios Genéricos", ScopeType.Entity)]
	public class WorkCalendar : UniqueEntity
	{
		private string description;
		private bool isEmployeeCalendar;

		public WorkCalendar() { }

		public WorkCalendar(IDataReader reader)
		{
			Load(reader);
			AcceptChanges();
		}

		public string Description { set { description = value; NotifyChanged("Description"); } get { return description; } }

		public bool IsEmployeeCalendar { set { isEmployeeCalendar = value; NotifyChanged("IsEmployeeCalendar"); } get { return isEmployeeCalendar; } }

		public override void Load(IDataReader reader)
		{
			try
			{
				base.Load(reader);
				description = reader["description"] as string;
				isEmployeeCalendar = (reader["isEmployeeCalendar"] as bool?) ?? false;
			}
			catch (Exception ex)
			{
				throw new DataException(AppResources.ErrorLoadingItemFromDataReader, ex);
			}
		}

		public override string GetEntityDescription() { return EntitySingularDescription + " " + description; }

		public override string EntitySingularDescription { get { return "Calendario"; } }

		public override string EntityPluralDescription { get { return "Calendarios"; } }

		public override Gender Gender { get { return Gender.Masculine; } }

		private EntityList<WorkCalendarDay> days;
		private EntityList<WorkCalendarLayer> layers;

		public EntityList<WorkCalendarDay> Days
		{
			get { return days ?? (days = new EntityList<WorkCalendarDay>()); }
		}

		public EntityList<WorkCalendarLayer> Layers
		{
			get { return layers ?? (layers = new EntityList<WorkCalendarLayer>()); }
		}

		/// <summary>
		/// True when calendarId is this calendar or one of its layers, at any depth.
		/// </summary>
		public bool Contains(string calendarId)
		{
			if (Id == calendarId)
				return true;

			foreach (WorkCalendarLayer layer in Layers.GetDefaultView())
			{
				if (layer.LayerCalendarId == calendarId || (layer.LayerCalendar != null && layer.LayerCalendar.Contains(calendarId)))
					return true;
			}

			return false;
		}

		/// <summary>
		/// Orders the layers by LayerIndex and numbers the ones not deleted from 0.
		/// </summary>
		public void SortLayerIndexes()
		{
			List<WorkCalendarLayer> sorted = new List<WorkCalendarLayer>(Layers);
			sorted.Sort(delegate(WorkCalendarLayer a, WorkCalendarLayer b) { return a.LayerIndex.CompareTo(b.LayerIndex); });

			Layers.Clear();
			int index = 0;

			foreach (WorkCalendarLayer layer in sorted)
			{
				if (layer.Status != EntityStatus.Deleted && layer.LayerIndex != index)
					layer.LayerIndex = index;
				if (layer.Status != EntityStatus.Deleted)
					index++;
				Layers.Add(layer);
			}
		}

		/// <summary>
		/// The day of each date of the period. The last layer lies at the bottom and the first one
		/// above it; the calendar's own periodic days cover the layers and its single days cover
		/// everything. Empty days (DayToMakeEmpty) are returned too, so they hide what lies below.
		/// Only the days and layers already loaded (WorkCalendarsDb.FillDays/FillLayers) count.
		/// </summary>
		public Dictionary<Date, WorkCalendarDay> GetDays(DatePeriod period)
		{
			Dictionary<Date, WorkCalendarDay> result = new Dictionary<Date, WorkCalendarDay>();
			List<WorkCalendarLayer> sorted = new List<WorkCalendarLayer>(Layers.GetDefaultView());
			sorted.Sort(delegate(WorkCalendarLayer a, WorkCalendarLayer b) { return b.LayerIndex.CompareTo(a.LayerIndex); });

			foreach (WorkCalendarLayer layer in sorted)
			{
				if (layer.LayerCalendar != null)
				{
					foreach (KeyValuePair<Date, WorkCalendarDay> pair in layer.LayerCalendar.GetDays(period))
						result[pair.Key] = pair.Value;
				}
			}

			DateTimePeriod dateTimePeriod = period.DateTimePeriod;

			foreach (WorkCalendarDay day in Days.GetDefaultView())
			{
				if (day.IsPeriodic && day.Period.Intersects(dateTimePeriod))
				{
					PeriodicDayDayEnumerator enumerator = new PeriodicDayDayEnumerator(day, dateTimePeriod);

					while (enumerator.MoveNext())
						result[new Date(enumerator.Current.Date)] = enumerator.Current;
				}
			}

			foreach (WorkCalendarDay day in Days.GetDefaultView())
			{
				if (!day.IsPeriodic && period.Contains(new Date(day.Date)))
					result[new Date(day.Date)] = day;
			}

			return result;
		}
	}
}
