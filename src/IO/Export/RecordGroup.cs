/*
 * Holds a named group of export headers along with whether the group is required, how many entries
 * it requires and which data origin it allows. Every constructor chains to the four-argument form,
 * which creates the empty header list. The params overloads then append headers in the given
 * order, and the shorter forms default the origin to Importdaten and the count to 1. Headers can
 * be looked up by position or by name.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace AkteImporter.IO.Export
{
    [Serializable]
    public class RecordGroup
    {
        public bool IsRequired { get; private set; }
        public HeaderDatenHerkunft MoeglicheDatenHerkunft { get; private set; }
        public int RequiredCount { get; private set; }
        public string GroupName { get; private set; }
        public IList<IExportRecordHeader> GroupHeaders { get; private set; }

        public IExportRecordHeader this[string name]
        {
            get
            {
                // Takes the first header whose Name equals the key by case-sensitive comparison,
                // so any later header with the same name can't be reached here; a missing name
                // throws KeyNotFoundException instead of returning null.
                var header = GroupHeaders.Where(h => h.Name == name).FirstOrDefault();
                if (header == null)
                {
                    throw new KeyNotFoundException("Es wurde keine Instanz in der Collection gefunden");
                }
                return header;
            }
        }

        public IExportRecordHeader this[int index]
        {
            get
            {
                return GroupHeaders[index];
            }
        }

        public RecordGroup(string groupName, bool isRequired)
            : this(groupName, isRequired, HeaderDatenHerkunft.Importdaten, 1)
        {
            //NOTRHING TO DO HERE!
        }

        public RecordGroup(string groupName, bool isRequired, HeaderDatenHerkunft moeglicheDatenHerkunft, int requiredCount)
        {
            IsRequired = isRequired;
            GroupName = groupName;
            RequiredCount = requiredCount;
            MoeglicheDatenHerkunft = moeglicheDatenHerkunft;

            GroupHeaders = new List<IExportRecordHeader>();
        }

        public RecordGroup(string groupName, bool active, int requiredCount, params IExportRecordHeader[] fields)
            : this(groupName, active, HeaderDatenHerkunft.Importdaten, requiredCount, fields)
        {
            //NOTRHING TO DO HERE!
        }

        public RecordGroup(string groupName, bool active, params IExportRecordHeader[] fields)
            : this(groupName, active, HeaderDatenHerkunft.Importdaten, 1, fields)
        {
            //NOTRHING TO DO HERE!
        }

        /// <summary>
        /// Headers are added one by one to the list the chained constructor created; an empty
        /// params array leaves the group empty.
        /// </summary>
        public RecordGroup(string groupName, bool isRequired, HeaderDatenHerkunft moeglicheDatenHerkunft, int requiredCount, params IExportRecordHeader[] headers)
            : this(groupName, isRequired, moeglicheDatenHerkunft, requiredCount)
        {
            foreach (IExportRecordHeader header in headers)
            {
                GroupHeaders.Add(header);
            }
        }
    }
}
