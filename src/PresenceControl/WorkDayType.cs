using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Tipo de jornada: sus periodos de trabajo e incidencias programadas, su color (ARGB) y los tipos de horas por defecto y de exceso.
	/// </summary>
	[SecurityScope("Jornadas", ScopeType.Entity)]
	public class WorkDayType : Entity
	{
		private int id;
		private string description;
		private int color;
		private Time startTime;
		private bool isSystem;
		private bool isFlexible;
		private int? defaultWorkPeriodType;
		private int excessWorkPeriodType;

		public WorkDayType() { }

		public WorkDayType(IDataReader reader)
		{
			Load(reader);
			AcceptChanges();
		}

		public int Id { set { id = value; NotifyChanged("Id"); } get { return id; } }

		[Printable]
		public string Description { set { description = value; NotifyChanged("Description"); } get { return description; } }

		public int Color { set { color = value; NotifyChanged("Color"); } get { return color; } }

		public Time StartTime { set { startTime = value; NotifyChanged("StartTime"); } get { return startTime; } }

		public bool IsSystem { set { isSystem = value; NotifyChanged("IsSystem"); } get { return isSystem; } }

		public bool IsFlexible { set { isFlexible = value; NotifyChanged("IsFlexible"); } get { return isFlexible; } }

		public int? DefaultWorkPeriodType { set { defaultWorkPeriodType = value; NotifyChanged("DefaultWorkPeriodType"); } get { return defaultWorkPeriodType; } }

		public int ExcessWorkPeriodType { set { excessWorkPeriodType = value; NotifyChanged("ExcessWorkPeriodType"); } get { return excessWorkPeriodType; } }

		private EntityList<WorkDayPeriod> workPeriods;
		private EntityList<Incidence> incidences;

		/// <summary>
		/// The work periods of the day type; each period added to the list gets this day type as its parent.
		/// </summary>
		public EntityList<WorkDayPeriod> WorkPeriods
		{
			get
			{
				if (workPeriods == null)
				{
					workPeriods = new EntityList<WorkDayPeriod>();
					workPeriods.ListChanged += delegate(object sender, ListChangedEventArgs e)
					{
						if (e.ListChangedType == ListChangedType.ItemAdded)
							workPeriods[e.NewIndex].WorkDayType = this;
					};
				}
				return workPeriods;
			}
		}

		/// <summary>
		/// The incidences programmed in the day type; each one added gets this day type as its parent.
		/// </summary>
		public EntityList<Incidence> Incidences
		{
			get
			{
				if (incidences == null)
				{
					incidences = new EntityList<Incidence>();
					incidences.ListChanged += delegate(object sender, ListChangedEventArgs e)
					{
						if (e.ListChangedType == ListChangedType.ItemAdded)
							incidences[e.NewIndex].WorkDayType = this;
					};
				}
				return incidences;
			}
		}

		/// <summary>
		/// The work periods not marked as deleted.
		/// </summary>
		public IEnumerable<WorkDayPeriod> GetWorkPeriods()
		{
			return WorkPeriods.GetDefaultView();
		}

		public System.Drawing.Color GetColor()
		{
			return System.Drawing.Color.FromArgb(Color);
		}

		public override void Load(IDataReader reader)
		{
			try
			{
				id = (int)reader["id"];
				description = reader["description"] as string;
				color = (reader["color"] as int?) ?? 0;
				startTime = reader["startTime"] is string ? new Time((string)reader["startTime"]) : new Time();
				isSystem = (bool)reader["isSystem"];
				isFlexible = (bool)reader["isFlexible"];
				defaultWorkPeriodType = reader["defaultWorkPeriodType"] as int?;
				excessWorkPeriodType = (reader["excessWorkPeriodType"] as int?) ?? 0;
			}
			catch (Exception ex)
			{
				throw new DataException(AppResources.ErrorLoadingItemFromDataReader, ex);
			}
		}

		public override object GetId() { return Id; }

		public override string GetEntityDescription() { return EntitySingularDescription + " " + description; }

		public override string EntitySingularDescription { get { return "Jornada"; } }

		public override string EntityPluralDescription { get { return "Jornadas"; } }

		public override Gender Gender { get { return Gender.Femenine; } }
	}
}
