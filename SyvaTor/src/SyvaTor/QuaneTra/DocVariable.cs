using System;

namespace SyvaTor.QuaneTra
{
    /// <summary>
    /// Defines the object for passing variable information.
    /// </summary>
    public class DocVariable
    {
        /// <summary>
        /// Name of the variable as it appears in print descriptions.
        /// </summary>
        private string m_name;
        /// <summary>
        /// First value of the variable at the initialization of the printing process.
        /// </summary>
        private string m_value;
        /// <summary>
        /// Defines the type of variable.
        /// </summary>
        private DataSourceType m_type;
        /// <summary>
        /// True if the variable is a counter.
        /// </summary>
        private bool m_counter;
        /// <summary>
        /// True if the variable is a shared variable .
        /// </summary>
        private bool m_shared;
        /// <summary>
        /// Mask applied to the variable values (same syntax as input masks).
        /// </summary>
        private string m_mask;
        /// <summary>
        /// Mask applied to the counter output (formatted value).
        /// </summary>
        private string m_OutputMask;
        /// <summary>
        /// Could signify the punctuation or formatting of the number that
        /// may be seen after the value, ie 70%
        /// </summary>
        private string m_suffix;
        /// <summary>
        /// Could signify the punctuation or formatting of the number that
        /// may be seen before the value, ie USD81.98
        /// </summary>
        private string m_prefix;
        /// <summary>
        /// Defines the minimum value length that a variable must have to
        /// validate the printing.
        /// </summary>
        private short m_minlength;
        /// <summary>
        /// Prompt string used for the information panel that appears in the "Input Sources" in the PE.
        /// </summary>
        private string m_prompt;
        /// <summary>
        /// True if the variable is to be integrated into the input dialog at print time.
        /// </summary>
        private bool m_display_in_form;
        /// <summary>
        /// Length of the variable value.
        /// </summary>
        private int m_length;
        /// <summary>
        /// Defines whether LabelMover is to use a picklist. 
        /// </summary>
        private bool m_picklist_use;

        /// <summary>
        /// This variable (not its value) is defined to use the referenced picklist.
        /// All changes made to the underlying picklist will affect
        /// this variable without requiring any synchronization.
        /// </summary>
        private PickList m_varpicklist;

        /// <summary>
        /// Name of the variable as it appears in print descriptions.
        /// </summary>
        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }
        /// <summary>
        /// First value of the variable at the initialization of the printing process.
        /// </summary>
        public string Value
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = value;
            }
        }
        /// <summary>
        /// Defines the type of variable.
        /// </summary>
        public DataSourceType Type
        {
            get
            {
                return m_type;
            }
            set
            {
                m_type = value;
            }
        }
        /// <summary>
        /// True if the variable is a counter.
        /// </summary>
        public bool IsCounter
        {
            get
            {
                return m_counter;
            }
            set
            {
                m_counter = value;
            }
        }
        /// <summary>
        /// True if the variable is a shared variable .
        /// </summary>
        public bool IsShared
        {
            get
            {
                return m_shared;
            }
            set
            {
                m_shared = value;
            }
        }
        /// <summary>
        /// Mask applied to the variable values (same syntax as input masks).
        /// </summary>
        public string Mask
        {
            get
            {
                return m_mask;
            }
            set
            {
                m_mask = value;
            }
        }
        /// <summary>
        /// Mask applied to the counter output (formatted value).
        /// </summary>
        public string OutputMask
        {
            get
            {
                return m_OutputMask;
            }
            set
            {
                m_OutputMask = value;
            }
        }
        /// <summary>
        /// Could signify the punctuation or formatting of the number that
        /// may be seen after the value, ie 70%
        /// </summary>
        public string Suffix
        {
            get
            {
                return m_suffix;
            }
            set
            {
                m_suffix = value;
            }
        }
        /// <summary>
        /// Could signify the punctuation or formatting of the number that
        /// may be seen before the value, ie USD81.98
        /// </summary>
        public string Prefix
        {
            get
            {
                return m_prefix;
            }
            set
            {
                m_prefix = value;
            }
        }
        /// <summary>
        /// Defines the minimum value length that a variable must have to
        /// validate the printing.
        /// </summary>
        public short MinLength
        {
            get
            {
                return m_minlength;
            }
            set
            {
                m_minlength = value;
            }
        }
        /// <summary>
        /// Prompt string used for the information panel that appears in the "Input Sources" in the PE.
        /// </summary>
        public string Prompt
        {
            get
            {
                return m_prompt;
            }
            set
            {
                m_prompt = value;
            }
        }
        /// <summary>
        /// True if the variable is to be integrated into the input dialog at print time.
        /// </summary>
        public bool DisplayInForm
        {
            get
            {
                return m_display_in_form;
            }
            set
            {
                m_display_in_form = value;
            }
        }
        /// <summary>
        /// Length of the variable value.
        /// </summary>
        public int Length
        {
            get
            {
                return m_length;
            }
            set
            {
                m_length = value;
            }
        }
        /// <summary>
        /// Defines whether LabelMover is to use a picklist. 
        /// </summary>
        public bool PickListUse
        {
            get
            {
                return m_picklist_use;
            }
            set
            {
                m_picklist_use = value;
            }
        }

        /// <summary>
        /// This variable (not its value) is defined to use the referenced picklist.
        /// All changes made to the underlying picklist will affect
        /// this variable without requiring any synchronization.
        /// </summary>
        public PickList VarPickList
        {
            get
            {
                return m_varpicklist;
            }
            set
            {
                m_varpicklist = value;
            }
        }

        /// <summary>
        /// Maps the variable type to a display label through the resource table; any type without a
        /// case here yields an empty string rather than throwing.
        /// </summary>
        public string TypeName
        {
            get
            {
                // Reads the Type property, so the label always follows the current type even if it
                // is changed after construction.
                switch (Type)
                {
                    case DataSourceType.Database:
                        return ResourceStrings.LookupString(32702);

                    case DataSourceType.Form:
                        return ResourceStrings.LookupString(32656);

                    case DataSourceType.Free:
                        return ResourceStrings.LookupString(32670);

                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Constructor. Initialize the necessary data.
        /// </summary>
        /// <param name="type">This type distinguishes between free text variable and Form integrated variables with input control functionality.</param>
        /// <param name="name">Name of the variable as it appears in print descriptions.</param>
        /// <param name="value">First value of the variable at the initialization of the printing process.</param>
        /// <param name="isCounter">True if the variable is a counter. Counters allow for automatic incrementation of the field during printing.</param>
        /// <param name="isShared">True if the variable is a shared variable.</param>
        /// <param name="mask">Mask applied to the variable values (same syntax as input masks).</param>
        /// <param name="minLength">Defines the minimum value length that a variable must have to validate the printing process.</param>
        /// <param name="prompt">Prompt string used for the information panel that appears in the "Input Sources" PE panel.</param>
        /// <param name="displayInForm">True if the variable is to be integrated into the input dialog at print time.</param>
        /// <param name="length">Length of the variable value.</param>
        /// <param name="pickListUse">Defines whether LabelMover is to use a picklist.</param>
        /// <param name="pickList">This variable (not its value) is defined to use the referenced picklist. All changes made to the underlying picklist will affect this variable without requiring any synchronization.</param>
        /// <param name="outputMask">Mask applied to the counter output (formatted value). Applies only to counters.</param> 
        /// <param name="prefix">Could signify the punctuation or formatting of the number that may be seen before the value (ie JPY800,000). Applies only to counters.</param>
        /// <param name="suffix">Could signify the punctuation or formatting of the number that may be seen after the value, ie 70%. Applies only to counters.</param>
        public DocVariable(DataSourceType type, string name, string value,
            bool isCounter, bool isShared,
            string mask, short minLength,
            string prompt, bool displayInForm,
            int length, bool pickListUse, PickList pickList,
            string outputMask, string prefix, string suffix)
        {
            // Every value is assigned through its property, so any logic later added to a setter
            // also applies at construction.
            Type = type;
            Name = name;
            Value = value;
            IsCounter = isCounter;
            IsShared = isShared;
            Mask = mask;
            MinLength = minLength;
            Prompt = prompt;
            DisplayInForm = displayInForm;
            Length = length;
            PickListUse = pickListUse;
            // The pick list is held by reference, not copied, which is why changes to that list
            // show up in this variable.
            VarPickList = pickList;
            // Output mask, prefix and suffix are stored for every variable, though the parameter
            // notes say they apply only to counters; nothing here checks IsCounter.
            OutputMask = outputMask;
            Prefix = prefix;
            Suffix = suffix;
        }

        /// <summary>
        /// Copy constructor: copies every field one for one; a null item throws on the first read.
        /// </summary>
        public DocVariable(DocVariable item)
        {
            Type = item.Type;
            Name = item.Name;
            Value = item.Value;
            IsCounter = item.IsCounter;
            IsShared = item.IsShared;
            Mask = item.Mask;
            MinLength = item.MinLength;
            Prompt = item.Prompt;
            DisplayInForm = item.DisplayInForm;
            Length = item.Length;
            PickListUse = item.PickListUse;
            // The pick list reference is shared between the copy and the original, so both see the
            // same list; all other fields are strings or value types.
            VarPickList = item.VarPickList;
            OutputMask = item.OutputMask;
            Prefix = item.Prefix;
            Suffix = item.Suffix;
        }
    }
}
