using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Sellario
{
 /// <summary>
 /// A structure whose instances represent a date period.
 /// </summary>
 public struct DatePeriod: ISerializable, IComparable<DateTimePeriod>, IComparable<DatePeriod>, IEnumerable<Date>
 {
  #region props

  /// <summary>
  /// Start and End are whole calendar days; the DateTime properties below widen them to the first
  /// and last hour.
  /// </summary>
  Date start;
  Date end;

  public Date End
  {
   get { return end; }
   set { end = value; }
  }

  public DateTime StartDateTime
  {
   get { return start.GetDateTime(); }
  }

  public DateTime EndDateTime
  {
   get { return DateUtil.GetLastHourDate(end); }
  }

  public DateTimePeriod DateTimePeriod
  {
   get { return new DateTimePeriod(start.GetDateTime(), DateUtil.GetLastHourDate(end.GetDateTime())); }
  }

  public Date Start
  {
   get { return start; }
   // The setters assign directly; the start-not-after-end check runs only in the Date constructor.
   set { start = value; }
  }

  #endregion

  #region constructors

  public DatePeriod(DateTimePeriod period)
    : this(period.Start, period.End) { }

  /// <summary>
  /// Initializes a new instance of the DatePeriod structure.
  /// </summary>
  /// <param name="start">Represents the start of the period.</param>
  /// <param name="end">Represents the end of the period.</param>
  public DatePeriod(DateTime start, DateTime end)
  {
                    // Each bound is stretched to the edge of its day, so any times of day passed
                    // in are discarded.
                    this.start = new Date(DateUtil.GetFirstHourDate(start));
   this.end = new Date(DateUtil.GetLastHourDate(end));
  }

  /// <summary>
  /// Initializes a new instance of the DatePeriod structure.
  /// </summary>
  /// <param name="start">Represents the start of the period.</param>
  /// <param name="end">Represents the end of the period.</param>
  public DatePeriod(Date start, Date end)
  {
   // Equal start and end are allowed and give a one-day period.
   if (start > end)
    throw new ArgumentOutOfRangeException();

   this.start = start;
   this.end = end;
  }

  #endregion

  #region Methods

  /// <summary>
  /// Determines whether an date is inside the period
  /// </summary>
  /// <param name="value">
  /// The date value to test if inside the period.
  /// </param>
  /// <returns>
  /// True if the date is inside the period.
  /// </returns>
  public bool Contains(Date value)
  {
   return DateUtil.Between(value, start, end);
  }

  /// <summary>
  /// Determines whether an period intersects with the current one.
  /// </summary>
  /// <param name="value">
  /// The other period to test for intersection with the current one.
  /// </param>
  /// <returns>
  /// True if the periods intersect.
  /// </returns>
  public bool Intersects(DatePeriod value)
  {
   // Both bounds are inclusive days, so periods that meet on a shared boundary day intersect.
   return
    this.start <= value.Start && this.end >= value.Start ||
    this.start >= value.Start && this.start <= value.End;
  }

  public int Days
  {
   // The cast truncates any fractional day. The same date at both ends gives 1; ends three days
   // apart at the same time of day give 4.
   get { return (int)Span.TotalDays + 1; }
  }

  public TimeSpan Span
  {
   get { return end.GetDateTime() - start.GetDateTime(); }
  }

  /// <summary>
  /// Converts the value of the current DatePeriod object to its equivalent
  /// String representation.
  /// </summary>
  /// <returns>
  /// A string representation of the value of the current DatePeriod object in
  /// the date and time representation.
  /// </returns>
  /// <example>
  /// 30/03/2004 - 06/07/2004
  /// </example>
  public override string ToString()
  {
   return String.Format("{0} - {1}", start.ToString(), end.ToString());
  }

  public string ToShortDatePeriodString()
  {
   return String.Format("{0} - {1}", start.ToString(), end.ToString());
  }

  #endregion

  #region ISerializable Member

  /// <summary>
  /// Populates a specified SerializationInfo instance with the data necessary
  /// to deserialize the current instance.
  /// </summary>
  /// <param name="info">
  /// The object to be populated with serialization information.
  /// </param>
  /// <param name="context">
  /// The destination context of the serialization.
  /// </param>
  void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
  {
   if (info == null)
    throw new ArgumentNullException("info");

   // Only the text form is written, so the stored value follows the format of Date.ToString.
   info.AddValue("dateTimePeriodData", ToString());
  }

  #endregion

  #region Operators
  /// <summary>
  /// Indicates whether two DatePeriod structures are equal.
  /// </summary>
  /// <param name="period1">
  /// The first DatePeriod structure to compare.
  /// </param>
  /// <param name="period2">
  /// The second DatePeriod structure to compare.
  /// </param>
  /// <returns>
  /// true if the values of period1 and period2 are equal; otherwise, false.
  /// </returns>
  public static bool operator ==(DatePeriod period1, DatePeriod period2)
  {
   // True only when both start and end match, since CompareTo returns 0 in no other case.
   return period1.CompareTo(period2) == 0;
  }

  /// <summary>
  /// Indicates whether two DatePeriod structures are not equal.
  /// </summary>
  /// <param name="period1">
  /// The first DatePeriod structure to compare.
  /// </param>
  /// <param name="period2">
  /// The second DatePeriod structure to compare.
  /// </param>
  /// <returns>
  /// true if the values of period1 and period2 are not equal;
  /// otherwise, false.
  /// </returns>
  public static bool operator !=(DatePeriod period1, DatePeriod period2)
  {
   return !(period1.CompareTo(period2) == 0);
  }

  #endregion

  #region IComparable<DateTimePeriod> Members

  public int CompareTo(DateTimePeriod other)
  {
   // Only the start is compared; the ends play no part in the order.
   return this.start.CompareTo(other.Start);
  }

  #endregion

  #region Object

  public override bool Equals(object obj)
  {
   //Check for null and compare run-time types.
   return (obj is DatePeriod && this == (DatePeriod)obj);
  }

  public override int GetHashCode()
  {
   // Equal start and end give equal text and so equal hashes, which keeps this consistent with ==.
   return ToString().GetHashCode();
  }

  #endregion

  #region IEnumerable<Date> Members

  public IEnumerator<Date> GetEnumerator()
  {
   // The enumerator receives a copy of this struct, so setting Start or End afterwards does not
   // affect it.
   return new DatePeriodEnumerator(this);
  }

  #endregion

  #region IEnumerable Members

  IEnumerator IEnumerable.GetEnumerator()
  {
   return new DatePeriodEnumerator(this);
  }

  #endregion

  #region IComparable<DatePeriod> Members

                
  public int CompareTo(DatePeriod other)
  {
   if (start == other.start && end == other.end)
    return 0;
   else
   {
    
    // Unequal periods are ordered by start, then by end.
    if (start != other.start)
     return start < other.start ? -1 : 1;

    return end < other.end ? -1 : 1;
   }

  }

  #endregion
 }

}
