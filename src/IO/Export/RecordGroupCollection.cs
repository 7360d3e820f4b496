/*
 * Keeps record groups in insertion order and treats the group name as the key, so adding a second
 * group with a name already present throws ArgumentException. Headers can be added to a stored
 * group by its name, and the string indexer returns the matching group or null. Enumeration yields
 * the groups in the order they were added.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

namespace AkteImporter.IO.Export
{
    public class RecordGroupCollection : IEnumerable<RecordGroup>
    {
        private IList<RecordGroup> _recordGroups;

        public RecordGroupCollection()
        {
            _recordGroups = new List<RecordGroup>();
        }

        public void Add(RecordGroup recordGroup)
        {
            if (Contains(recordGroup))
            {
                throw new ArgumentException("Gruppe mit diesem Namen bereits vorhanden");
            }

            _recordGroups.Add(recordGroup);
        }

        /// <summary>
        /// Prüft ob die Gruppe bereits vorhanden ist
        /// </summary>
        /// <param name="rGroup">zu prüfende Gruppe</param>
        public bool Contains(RecordGroup rGroup)
        {
            // Compares only GroupName, so a different instance with the same name counts as
            // present.
            var groupCollection = _recordGroups.Where(rg => rg.GroupName == rGroup.GroupName);
            if (groupCollection.FirstOrDefault() == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Unlike the indexer, which returns null for an unknown name, this throws
        /// ArgumentException when no group has the given name.
        /// </summary>
        public void AddHeaderToGroup(string groupName, ExportRecordHeader header)
        {
            var recordGroup = _recordGroups.Where(rg => rg.GroupName == groupName).FirstOrDefault();
            if (recordGroup == null)
            {
                throw new ArgumentException("Gruppe ist nicht vorhanden");
            }
            recordGroup.GroupHeaders.Add(header);
        }

        public RecordGroup this[string name]
        {
            get
            {
                return _recordGroups.Where(recordGroup => recordGroup.GroupName == name).FirstOrDefault();
            }
        }

        #region Implementation of IEnumerable

        /// <summary>
        /// Both enumerators walk the live list, so adding a group during enumeration makes the list
        /// throw on the next step.
        /// </summary>
        public IEnumerator<RecordGroup> GetEnumerator()
        {
            foreach (var group in _recordGroups)
            {
                yield return group;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            foreach (var group in _recordGroups)
            {
                yield return group;
            }
        }
        #endregion
    }
}
