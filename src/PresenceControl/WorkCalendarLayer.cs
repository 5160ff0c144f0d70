/*
 * Holds one layer of a calendar: the calendar it belongs to, its position, and the other calendar
 * placed under it, with that calendar's description for display. Properties raise NotifyChanged on
 * every set. Load fills the fields straight from a reader, and LayerCalendar is filled afterwards
 * by WorkCalendarsDb.FillLayers.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Capa de un calendario: otro calendario cuyos días se ven debajo de los propios.
	/// </summary>
	public class WorkCalendarLayer : UniqueEntity
	{
		private string caledarId;
		private int layerIndex;
		private string layerCalendarId;
		private string calendarDescription;

		public WorkCalendarLayer() { }

		public WorkCalendarLayer(IDataReader reader)
		{
			Load(reader);
			AcceptChanges();
		}

		public string CaledarId { set { caledarId = value; NotifyChanged("CaledarId"); } get { return caledarId; } }

		public int LayerIndex { set { layerIndex = value; NotifyChanged("LayerIndex"); } get { return layerIndex; } }

		public string LayerCalendarId { set { layerCalendarId = value; NotifyChanged("LayerCalendarId"); } get { return layerCalendarId; } }

		public string CalendarDescription { set { calendarDescription = value; NotifyChanged("CalendarDescription"); } get { return calendarDescription; } }

		public override void Load(IDataReader reader)
		{
			try
			{
				base.Load(reader);
				// Fields are assigned directly rather than through the properties, so reading
				// raises no NotifyChanged; a null or non-integer layerIndex becomes 0.
				caledarId = reader["caledarId"] as string;
				layerIndex = (reader["layerIndex"] as int?) ?? 0;
				layerCalendarId = reader["layerCalendarId"] as string;
				calendarDescription = reader["calendarDescription"] as string;
			}
			catch (Exception ex)
			{
				// Any failure while reading, such as a missing column, is rethrown as a
				// DataException with the original as inner exception.
				throw new DataException(AppResources.ErrorLoadingItemFromDataReader, ex);
			}
		}

		/// <summary>
		/// With a null CalendarDescription the result is just "Capa " with a trailing space.
		/// </summary>
		public override string GetEntityDescription() { return EntitySingularDescription + " " + CalendarDescription; }

		public override string EntitySingularDescription { get { return "Capa"; } }

		public override string EntityPluralDescription { get { return "Capas"; } }

		public override Gender Gender { get { return Gender.Femenine; } }

		/// <summary>
		/// Not read from the database; WorkCalendarsDb.FillLayers loads it from LayerCalendarId and
		/// checks it for null before using it.
		/// </summary>
		private WorkCalendar layerCalendar;

		public WorkCalendar LayerCalendar
		{
			get { return layerCalendar; }
			set { layerCalendar = value; }
		}
	}
}
