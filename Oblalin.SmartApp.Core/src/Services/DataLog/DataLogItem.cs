/*
 * Holds one stored usage reading: the hours a program has run on one side, the time it was
 * recorded, and a string Id used to find it again for updates.
 */
using System;
using Audiology.General;

namespace Oblalin.SmartApp.Core.Services.DataLog
{
    public class DataLogItem
    {
        public DataLogItem(int programNumber, Side side, DateTime date, float hours, string id = null)
        {
            // A null id gets a fresh GUID string, so new readings get unique ids while readings
            // loaded from storage keep theirs.
            if (id == null)
            {
                Id = Guid.NewGuid().ToString();
            }
            else
            {
                Id = id;
            }

            ProgramNumber = programNumber;
            Side = side;
            Date = date;
            Hours = hours;
        }

        public string Id { get; set; }

        public int ProgramNumber { get; set; }

        public Side Side { get; set; }

        public DateTime Date { get; set; }

        public float Hours { get; set; }

        public void CloneFrom(DataLogItem dataLogItem)
        {
            Id = dataLogItem.Id;
            ProgramNumber = dataLogItem.ProgramNumber;
            Side = dataLogItem.Side;
            Date = dataLogItem.Date;
            Hours = dataLogItem.Hours;
        }
    }
}
