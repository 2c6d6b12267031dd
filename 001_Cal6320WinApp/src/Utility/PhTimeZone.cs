namespace Cal6320WinApp.Utility {
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;

  /// <summary>
  /// Wrapper for the .NET TimeZoneInfo class which provides additional offset information
  /// useful for layers that do not conform to .NET Time Zone formatting (such as the firmware).
  /// This is intended to provide a map between Firmware and .NET time zone representation by
  /// providing a list of the available .NET Time Zones and a method which will get both base and DST offsets
  /// for a given time ID and time stamp (for 'custom' style time zones).
  /// </summary>
  public class PhTimeZone {
    /// <summary>
    /// Returns the IDs of all available system time zones.
    /// </summary>
    /// <returns>An array which contains the Time Zone IDs (The names of the Time Zone).</returns>
    public static String[] GetTimeZoneIds() {

      var availableTimeZones = TimeZoneInfo.GetSystemTimeZones();
      // The array is sized from the same collection it is filled from, so every slot gets an Id.
      var timeZoneIds = new String[availableTimeZones.Count];
      int index = 0;
      foreach (var timeZoneInfo in availableTimeZones) {
        timeZoneIds[index++] = timeZoneInfo.Id;
      }
      return timeZoneIds;
    }

    /// <summary>
    /// Returns the IDs and Display Strings of all available system time zones.
    /// </summary>
    /// <returns>A Dictionary with Time Zone IDs as keys and their respective Display String.</returns>
    public static Dictionary<String, String> GetTimeZoneIdsAndDisplayStrings() {

      var availableTimeZones = TimeZoneInfo.GetSystemTimeZones();
      var timeZoneDictionary = new Dictionary<String, String>(availableTimeZones.Count);

      foreach (var timeZoneInfo in availableTimeZones) {
        // Add throws on a duplicate key, so this relies on system time zone Ids being unique.
        timeZoneDictionary.Add(timeZoneInfo.Id, timeZoneInfo.DisplayName);
      }

      return timeZoneDictionary;  
    }

    /// <summary>
    ///  Returns a read-only list of all the time zones currently defined in the registry.
    /// </summary>
    /// <returns>A read-only collection of all the time zones currently defined in the registry.</returns>
    public static ReadOnlyCollection<TimeZoneInfo> GetSystemTimeZones() {
      return TimeZoneInfo.GetSystemTimeZones();
    }

    /// <summary>
    /// Gets the offset values for a given time zone and point in time. 
    /// </summary>
    /// <param name="timeZoneId">The ID of the time zone (this should match a value from TimeZoneInfo.GetSystemTimeZones().Id)</param>
    /// <param name="customOffset">A value representing a time zone changes necessary to keep daylight savings time updated.</param>
    /// <param name="timeStamp">The point in time to return the offset for.</param>
    /// <param name="baseOffset">Output parameter. Returns the base (no-DST) offset of the timezone in hours.</param>
    /// <param name="dstOffset">Output parameter. Returns the DST offset of the timezone in hours.</param>
    public static void GetOffset(String timeZoneId, double customOffset, DateTime timeStamp, out double baseOffset, out double dstOffset) {
      // FindSystemTimeZoneById throws if the Id is not a registered system time zone.
      var tzInfo = TimeZoneInfo.FindSystemTimeZoneById(timeZoneId);
      GetOffset(tzInfo, customOffset, timeStamp, out baseOffset, out dstOffset);
    }

    /// <summary>
    /// Gets the offset values for a given time zone and point in time. 
    /// </summary>
    /// <param name="tzInfo">The time zone to return the offset for.</param>
    /// <param name="customOffset">A value representing a time zone changes necessary to keep daylight savings time updated.</param>
    /// <param name="timeStamp">The point in time to return the offset for.</param>
    /// <param name="baseOffset">Output parameter. Returns the base (no-DST) offset of the timezone in hours.</param>
    /// <param name="dstOffset">Output parameter. Returns the DST offset of the timezone in hours.</param>
    public static void GetOffset(TimeZoneInfo tzInfo, double customOffset, DateTime timeStamp, out double baseOffset, out double dstOffset) {


      // apply the customOffset to get it on the right DST boundary then get the current offset.
      var tzOffset = tzInfo.GetUtcOffset(DateTime.SpecifyKind(timeStamp.AddHours(-customOffset), DateTimeKind.Utc));

      // the tz base utc offset value is the OFFSET only (not accounting for DST).
      baseOffset = tzInfo.BaseUtcOffset.TotalMinutes / 60.0d;

      // DST Offset is the difference between the total offset and the base offset. 
      // e.g. during DST GetUtcOffset for EST returns -4 while the base utc offset returns -5, giving an adjust of 1.
      dstOffset = (tzOffset.TotalMinutes / 60.0d) - baseOffset;
    }
  }
}
