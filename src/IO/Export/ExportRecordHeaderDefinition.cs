/*
 * Describes one condition or data rule for an export header: a description, a condition text, a
 * value and the kind of comparison held in DefinitionType. DefinitionTypeQualified translates that
 * comparison kind to and from German display text. It is excluded from XML, so only the enum is
 * stored. Setting IsTypeable resets the comparison kind to Is, which makes the order of
 * assignments matter in the constructors and in Clone. DataDefinitionIsValid checks that, for data
 * definitions, Value holds a nonzero integer.
 */
using System;
using System.Xml.Serialization;

namespace AkteImporter.IO.Export
{
    public class ExportRecordHeaderDefinition
    {
        private bool _isTypeable;

        public bool UseDefinition { get; set; }
        public string Description { get; set; }
        public string Condition { get; set; }
        public string Value { get; set; }
        public bool DataDefinition { get; set; }

        /// <summary>
        /// Rows that are not data definitions always pass; otherwise Value must parse as a nonzero
        /// int, so "12" and "-3" pass while "0", "", null and "abc" fail.
        /// </summary>
        public bool DataDefinitionIsValid
        {
            get
            {
                if (!DataDefinition)
                {
                    return true;
                }

                if (string.IsNullOrEmpty(Value))
                {
                    return false;
                }
                else
                {
                    int result = 0;
                    bool parsable = int.TryParse(Value, out result);
                    if (!parsable)
                    {
                        return false;
                    }
                    else
                    {
                        if (result == 0)
                        {
                            return false;
                        }
                    }
                    return true;
                }
            }
        }

        public bool IsTypeable
        {
            get
            {
                return _isTypeable;
            }
            // Any assignment, true or false, also resets DefinitionType to Is, so a different
            // comparison kind must be set after IsTypeable.
            set
            {
                _isTypeable = value;
                DefinitionType = DefinitionType.Is;
            }
        }

        /// <summary>
        /// Die Art der Bedingung: Ist, Beginnt mit, Endet mit, Enthält
        /// </summary>
        public DefinitionType DefinitionType { get; set; }

        /// <summary>
        /// Klarnamen der Bedingung
        /// </summary>
        [XmlIgnoreAttribute]
        public string DefinitionTypeQualified
        {
            get
            {
                switch (DefinitionType)
                {
                    case DefinitionType.Is:
                        return "Ist";
                    case DefinitionType.Contains:
                        return "Enthält";
                    case DefinitionType.StartsWith:
                        return "Beginnt mit";
                    case DefinitionType.EndsWith:
                        return "Endet mit";
                    case DefinitionType.IsNegative:
                        return "Wert ist Negativ";
                    case DefinitionType.IsPositive:
                        return "Wert ist Positiv";
                    default:
                        return "";
                }
            }
            // Accepts exactly the texts the getter produces; any other text throws FormatException
            // and leaves DefinitionType unchanged, including the empty string the getter returns
            // for an unmapped kind.
            set
            {
                switch (value)
                {
                    case "Ist":
                        DefinitionType = DefinitionType.Is;
                        break;
                    case "Enthält":
                        DefinitionType = DefinitionType.Contains;
                        break;
                    case "Beginnt mit":
                        DefinitionType = DefinitionType.StartsWith;
                        break;
                    case "Endet mit":
                        DefinitionType = DefinitionType.EndsWith;
                        break;
                    case "Wert ist Negativ":
                        DefinitionType = DefinitionType.IsNegative;
                        break;
                    case "Wert ist Positiv":
                        DefinitionType = DefinitionType.IsPositive;
                        break;
                    default:
                        throw new FormatException();
                }
            }
        }

        /// <summary>
        /// Leaves every property at its default, so UseDefinition is false here, unlike in the
        /// other constructors; XmlSerializer needs this parameterless form to create instances.
        /// </summary>
        public ExportRecordHeaderDefinition()
        {
            //NOTHING TO DO HERE
        }

        /// <summary>
        /// Condition and Value both start from the same argument; the definition is switched on,
        /// and the IsTypeable setter makes DefinitionType Is.
        /// </summary>
        public ExportRecordHeaderDefinition(string description, string value)
        {
            Description = description;
            Condition = value;
            Value = value;
            UseDefinition = true;
            IsTypeable = false;
            DataDefinition = false;
        }

        public ExportRecordHeaderDefinition(string description, string value, bool isTypeable)
        {
            Description = description;
            Condition = value;
            Value = value;
            UseDefinition = true;
            IsTypeable = isTypeable;
            DataDefinition = false;
        }

        public ExportRecordHeaderDefinition(string description, string value, bool isTypeable, bool dataDefinition)
        {
            Description = description;
            Condition = value;
            Value = value;
            UseDefinition = true;
            IsTypeable = isTypeable;
            DataDefinition = dataDefinition;
        }

        /// <summary>
        /// The constructor runs first, and its IsTypeable assignment resets DefinitionType to Is;
        /// the initializer then restores the original kind and overwrites Condition, which the
        /// constructor had set to Value, so a Condition that differs from Value survives the copy.
        /// </summary>
        public ExportRecordHeaderDefinition Clone()
        {
            return new ExportRecordHeaderDefinition(Description, Value, IsTypeable, DataDefinition)
            {
                DefinitionType = this.DefinitionType,
                UseDefinition = this.UseDefinition,
                Condition = this.Condition,
                Value = this.Value
            };
        }
    }
}
