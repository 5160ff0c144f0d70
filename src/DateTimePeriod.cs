/*
 * Models a span between two DateTime values and offers set-like operations on it: containment,
 * overlap, intersection and subtraction. The constructors check that start is not after end, and
 * the Date and DatePeriod overloads widen the span to whole days through DateUtil. Results are
 * built as new periods, so the original values are left unchanged. Periods sort by start only,
 * enumerate through DateTimePeriodEnumerator, and serialize as their display string.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Collections;

namespace Sellario
{
    [Serializable]
	public struct DateTimePeriod : ISerializable, IComparable<DateTimePeriod>, System.Collections.Generic.IEnumerable<DateTime>
	{
        private DateTime start;
        private DateTime end;

        /// <summary>
        /// Gets the end of the period.
        /// </summary>
        public DateTime End
        {
            get { return end; }
            set { end = value; }
        }

        /// <summary>
        /// Gets the start of the period.
        /// </summary>
        public DateTime Start
        {
            get { return start; }
            set { start = value; }
        }

		public DateTimePeriod( Date start, Date end ) : this( start.GetDateTime(), end.GetDateTime(), true )
		{
		}

		public DateTimePeriod( DatePeriod period ) : this( period.Start.GetDateTime(), period.End.GetDateTime(), true )
		{
		}

		public DateTimePeriod( DateTime start, DateTime end ) : this( start, end, false )
		{
		}

		/// <summary>
		/// With fullDays set, start is moved to the first hour of its day and end to the last hour
		/// of its day via DateUtil; otherwise both are kept exactly. A start later than end throws
		/// before any field is assigned.
		/// </summary>
		public DateTimePeriod( DateTime start, DateTime end, bool fullDays )
		{
			if ( start > end )
			    throw new ArgumentOutOfRangeException("start (The start must occur before the end of the period)");

			if ( fullDays )
			{
				this.start = DateUtil.GetFirstHourDate(start);
				this.end = DateUtil.GetLastHourDate(end);
			}
			else
			{
				this.start = start;
				this.end = end;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the period has zero length.
		/// </summary>
		public bool IsEmpty
		{
			// A period whose start equals its end counts as empty, including a default-constructed
			// one.
			get { return Span.Ticks == 0; }
		}

		public double Minutes
		{
            get { return Span.TotalMinutes; }
		}

		public bool Contains( DateTime value )
		{
			return DateUtil.Between( value, start, end );
		}

		public bool Contains( DateTimePeriod value )
		{
			return this.start <= value.start && this.end >= value.end;
		}

		public bool Intersects( DateTimePeriod value )
		{
			// Endpoints are inclusive, so 9:00-10:00 and 10:00-11:00 intersect, and their
			// intersection is the empty period 10:00-10:00.
			return start <= value.end && end >= value.start;
		}

		public DateTimePeriod Intersect( DateTimePeriod value )
		{
			if ( Intersects( value ) )
			{
				DateTime intStart = this.start >= value.Start ? this.start : value.Start;
				DateTime intEnd =  this.end <= value.End ? this.end : value.End;

				return new DateTimePeriod( intStart, intEnd );
			}

			// With no overlap, the default period is returned, which has zero length.
			return new DateTimePeriod();
		}

        /// <summary>
        /// Returns the parts of this period not covered by value. Example: 8:00-12:00 minus
        /// 9:00-10:00 gives 8:00-9:00 and 10:00-12:00. An identical value leaves one empty period
        /// at start, and a disjoint value leaves this period unchanged.
        /// </summary>
        public DateTimePeriod[] Substract(DateTimePeriod value)
		{
			DateTimePeriod[] diff;

			if ( this.start == value.Start && this.end == value.End ) // Identical
			{
				diff = new DateTimePeriod[1];
				diff[ 0 ] = new DateTimePeriod( start, start );
			}
			else if ( !Intersects( value ) )
			{
				diff = new DateTimePeriod[1];
				diff[ 0 ] = this;
			}
			else if ( this.start < value.Start && this.end > value.End ) // Split
			{
				diff = new DateTimePeriod[2];
				diff[ 0 ] = new DateTimePeriod( this.start, value.Start );
				diff[ 1 ] = new DateTimePeriod( value.End, end );
			}
			else if ( value.Start <= this.start ) // rightClipped
			{
				diff = new DateTimePeriod[1];
				// A value covering the rest of this period leaves an empty period at its end.
				diff[ 0 ] = new DateTimePeriod( value.End < end ? value.End : end, end );
			}
			else // leftClipped
			{
				diff = new DateTimePeriod[1];
				diff[ 0 ] = new DateTimePeriod( start, value.Start );
			}

			return diff;
		}

		public TimeSpan Span
		{
			get { return end - start; }
		}

		public override string ToString()
		{
			return String.Format( "{0} - {1}", start.ToString(), end.ToString() );
		}

		public string ToShortTimeString()
		{
			return String.Format( "{0} - {1}", start.ToShortTimeString(), end.ToShortTimeString() );
		}

		public string ToShortDatePeriodString()
		{
			return String.Format( "{0} - {1}", start.ToShortDateString(), end.ToShortDateString() );
        }

        #region ISerializable Members

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // Only the formatted text is stored, so it follows the current culture's date format.
            info.AddValue("dateTimePeriodData", this.ToString());
        }

        #endregion
        #region IComparable Members

        public int CompareTo(DateTimePeriod other)
        {
            // Ends are ignored, so two periods with the same start compare as equal.
            return start.CompareTo(other.start);
        }

        #endregion
        #region IEnumerable<DateTime> Members

        public IEnumerator<DateTime> GetEnumerator()
        {
            return new DateTimePeriodEnumerator(this);
        }

        #endregion
        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new DateTimePeriodEnumerator(this);
        }

        #endregion
    }
}
