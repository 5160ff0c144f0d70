/*
 * Accumulates per-type figures for a work period in two dictionaries created on first use, one
 * keyed by work period type and one by incidence type. The object-typed indexer picks a dictionary
 * by the runtime type of its key. It returns the existing entry, or a new empty one.
 */
using System;
using System.Collections.Generic;

namespace Sellario.PresenceControl
{
    public sealed class WorkPeriodInfo
    {
        private Dictionary<WorkDayPeriodType, WorkItemInfo> _workHours;
        private Dictionary<IncidenceType, WorkItemInfo> _incidencesHours;

        public Dictionary<IncidenceType, WorkItemInfo> IncidencesHours
        {
            get
            {
                if (_incidencesHours == null)
                {
                    _incidencesHours = new Dictionary<IncidenceType, WorkItemInfo>();
                }
                return _incidencesHours;
            }
        }

        public Dictionary<WorkDayPeriodType, WorkItemInfo> WorkHours
        {
            get
            {
                if (_workHours == null)
                {
                    _workHours = new Dictionary<WorkDayPeriodType, WorkItemInfo>();
                }
                return _workHours;
            }
        }

        /// <summary>
        /// Reading creates and stores an entry on first access, so just looking up a type adds it
        /// to WorkHours or IncidencesHours. Keys match through their own Equals and GetHashCode.
        /// </summary>
        public WorkItemInfo this[object itemType]
        {
            get
            {
                WorkDayPeriodType workType = itemType as WorkDayPeriodType;
                if (workType != null)
                {
                    // Work hours
                    WorkItemInfo item;
                    if (!WorkHours.TryGetValue(workType, out item))
                    {
                        item = new WorkItemInfo();
                        WorkHours.Add(workType, item);
                    }
                    return item;
                }
                else 
                {
                    IncidenceType incidenceType = itemType as IncidenceType;
                    if (incidenceType != null)
                    {
                        // Incidences
                        WorkItemInfo item;
                        if (!IncidencesHours.TryGetValue(incidenceType, out item))
                        {
                            item = new WorkItemInfo();
                            IncidencesHours.Add(incidenceType, item);
                        }
                        return item;
                    }
                    else
                    {
                        // A null key, or a key of any other type, ends up here.
                        throw new ArgumentException("Invalid type. It has to be WorkItemInfo or IncidenceType");
                    }
                }
            }
        }
    }
}
