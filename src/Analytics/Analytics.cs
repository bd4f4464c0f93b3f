namespace Analytics {

    /// The user's gender.
    public enum UserGender {
      None,   ///< Specifies no gender.
      Male,   ///< Specifies that the user is male.
      Female  ///< Specifies that the user is female.
    }

    /// Result of recording an event.
    public enum EventRecordStatus {
      Failed,           ///< Failed
      Recorded,         ///< Successful
      UniqueCountExceeded,
      ParamsCountExceeded,
      LogCountExceeded,
      LoggingDelayed
    }

    /// Log levels for the SDK.
    public enum LogLevel {
      None,          ///< No logging at all.
      CriticalOnly,  ///< Logging only critical events.
      Debug,         ///< Will log each event to the debug log.
      All            ///< All events are logged.
    }
}
