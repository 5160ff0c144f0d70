/*
 * Holds a list of Movement entries and finds positions in it by walking forward or backward from a
 * given index. These searches skip entries marked as incidences and give up with -1 once a time
 * gap of more than 24 hours is crossed. The searches assume the list is ordered by InsertDate
 * ascending, which is how MovementsDb.GetMovements orders what it returns. With any other order,
 * the 24-hour cut-offs do not hold. An index passed as start must be inside the list wherever it
 * is read through the indexer.
 */
using System.Collections.Generic;


namespace Sellario.PresenceControl
{
    /// <summary>
    /// Это Collection - класс представляет собой список событий "проход через карт-ридер" (список объектов
    /// класса PresenceControl.Movement)
    /// </summary>
    public sealed class MovementsCollection : List<Movement>
    {
        #region constructors

        public MovementsCollection()
        {

        }

        public MovementsCollection(IList<Movement> movements)
        {
            // Copies the given movements in their existing order, so the caller must already have
            // sorted them by InsertDate.
            AddRange(movements);
        }

        #endregion constructors

        /// <summary>
        /// Walks backward from start and returns the first non-incidence entry whose MovementType
        /// matches. The 24-hour limit is measured against the entry at start. For example, with
        /// start at Tuesday 08:00, an entry from Monday 07:00 is 25 hours older, so the search
        /// stops and returns -1.
        /// </summary>
        public int LastIndexOf(int movementType, int start)
        {
            Movement start_move = this[start];

            for (int i = start; i >= 0; i--)
            {
                Movement curMovement = this[i];

                if ((start_move.InsertDate - curMovement.InsertDate).TotalHours > 24d)
                {
                    return -1;
                }

                if ((curMovement.MovementType == movementType) && !curMovement.IsIncidence)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Forward form of the search above. It returns -1 once an entry lies more than 24 hours
        /// after the entry at start.
        /// </summary>
        public int IndexOf(int movementType, int start)
        {
            Movement start_move = this[start];

            for (int i = start; i < this.Count; i++)
            {
                Movement curMovement = this[i];

                if ((curMovement.InsertDate - start_move.InsertDate).TotalHours > 24d)
                {
                    return -1;
                }

                if ((curMovement.MovementType == movementType) && !curMovement.IsIncidence)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Returns the first non-incidence entry at or after start. With checkLessThan24 set, the
        /// gap is measured between consecutive scanned entries rather than from start. The check
        /// only matters across incidences, because the first non-incidence ends the search. If
        /// start is at or beyond Count, the loop does not run and the method returns -1.
        /// </summary>
        public int IndexOf(int start, bool checkLessThan24)
        {
            Movement lastMovement = null;
            for (int i = start; i < this.Count; i++)
            {
                Movement curMovement = this[i];

                if (checkLessThan24 && (lastMovement != null))
                {
                    if ((curMovement.InsertDate - lastMovement.InsertDate).TotalHours > 24d)
                    {
                        return -1;
                    }
                }

                if (!curMovement.IsIncidence)
                {
                    return i;
                }

                lastMovement = curMovement;                
            }

            return -1;
        }

        /// <summary>
        /// Anchors on the nearest non-incidence entry at or before start, found without any 24-hour
        /// limit. It then returns the next non-incidence entry after start. If the anchor is null,
        /// the first entry scanned gets no gap check.
        /// </summary>
        public int GetNextMovement(int start)
        { 
            int previousMovIndex = LastIndexOf(start, false);
            Movement previousMov = previousMovIndex != -1 ? this[previousMovIndex] : null;

            for (int i = start + 1; i < this.Count; i++)
            {
                Movement item = this[i];

                if (previousMov != null)
                {
                    // Each step compares against the previously scanned entry, so a chain of
                    // incidences each less than 24 hours apart can be crossed. A single gap over
                    // 24 hours ends the search.
                    if ((item.InsertDate - previousMov.InsertDate).TotalHours > 24d)
                    {
                        return -1;
                    }
                }

                if (!item.IsIncidence)
                {
                    return i;
                }

                previousMov = item;
            }

            return -1;
        }

        /// <summary>
        /// Backward form of IndexOf(start, check). The gap is checked between each pair of
        /// neighbouring scanned entries, and the search returns the first non-incidence entry
        /// found.
        /// </summary>
        public int LastIndexOf(int start, bool check24Hours)
        {
            Movement oldMovement = null;

            for (int i = start; i >= 0; i--)
            {
                Movement curMovement = this[i];

                if (check24Hours && (oldMovement != null))
                {
                    if ((oldMovement.InsertDate - curMovement.InsertDate).TotalHours > 24d)
                    {
                        return -1;
                    }
                }

                if (!curMovement.IsIncidence)
                {
                    return i;
                }

                oldMovement = curMovement;
            }

            return -1;
        }

        /// <summary>
        /// Looks only at the entry at start. It returns start when that entry is an incidence of
        /// incidenceType, and -1 otherwise.
        /// </summary>
        public int IndexOfIncidence(int start, int incidenceType)
        {
            Movement startItem = this[start];
            Movement item = this[start];

            if ((item.InsertDate - startItem.InsertDate).TotalHours > 24d)
            {
                return -1;
            }

            if (item.IsIncidence)
            {
                if (item.IncidenceType.Value == incidenceType)
                {
                    return start;
                }
            }

            return -1;
        }

        /// <summary>
        /// Only the entry at start + 1 is examined; -1 when start is the last index.
        /// </summary>
        public int GetNextIncidence(int start, int incidenceType)
        {
            // The anchor is start itself when that entry is an incidence of the same type.
            // Otherwise there is no anchor and no gap check. For example, an anchor at 09:00 and a
            // next entry 26 hours later gives -1.
            int previousMovIndex = GetLastIncidence(start, false, incidenceType);
            Movement previousMov = previousMovIndex != -1 ? this[previousMovIndex] : null;

            int index = start + 1;
            if (index >= this.Count)
            {
                return -1;
            }

            Movement item = this[index];

            if (previousMov != null)
            {
                if ((item.InsertDate - previousMov.InsertDate).TotalHours > 24d)
                {
                    return -1;
                }
            }

            if (item.IsIncidence)
            {
                if (item.IncidenceType.Value == incidenceType)
                {
                    return index;
                }
            }

            return -1;
        }

        /// <summary>
        /// Examines only the entry at start. It returns start for an incidence of incidenceType and
        /// -1 for anything else.
        /// </summary>
        public int GetLastIncidence(int start, bool check24Hours, int incidenceType)
        {
            Movement lastMovement = null;
    
            Movement item = this[start];

            if (check24Hours && (lastMovement != null))
            {
                if ((lastMovement.InsertDate - item.InsertDate).TotalHours > 24d)
                {
                    return -1;
                }
            }

            if (item.IsIncidence)
            {
                if (item.IncidenceType.Value == incidenceType)
                {
                    return start;
                }
            }
    
            return -1;
        }

        /// <summary>
        /// Returns the first index from start onward whose InsertDate is at or after date. On
        /// ascending data, this is where date would fall in the list.
        /// </summary>
        public int IndexOf(Date date, int start)
        {
            for (int i = start; i < this.Count; i++)
            {
                if (date <= this[i].InsertDate)
                {
                    return i;
                }
            }

            return -1;
        }
    }    
}
