// Stand-in for DevExpress (scheduler: an appointment with its custom fields, and the view types).
using System;
using System.Collections.Generic;

namespace DevExpress.XtraScheduler
{
    public enum SchedulerViewType { Day, Week, Month, WorkWeek, Timeline }

    /// <summary>
    /// An appointment. End is always Start plus its duration: setting Start keeps the duration, setting End
    /// keeps Start and changes the duration (an End before Start is refused).
    /// </summary>
    public class Appointment
    {
        private TimeSpan duration;

        public DateTime Start { get; set; }

        public DateTime End
        {
            get { return Start + duration; }
            set
            {
                if (value < Start)
                {
                    throw new ArgumentException("The end of an appointment cannot come before its start.");
                }
                duration = value - Start;
            }
        }

        public bool AllDay { get; set; }
        public string Subject { get; set; } = "";
        public string Description { get; set; } = "";
        public CustomFieldCollection CustomFields { get; } = new CustomFieldCollection();
    }

    /// <summary>Values stored with an appointment by field name; a field never set reads as null.</summary>
    public class CustomFieldCollection
    {
        private readonly Dictionary<string, object> fields = new Dictionary<string, object>();

        public object this[string name]
        {
            get { return fields.TryGetValue(name, out object value) ? value : null; }
            set { fields[name] = value; }
        }
    }
}
