namespace SyvaTor.QuaneTra
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Provide support for reading Document Variables from a file or a printer.
    /// </summary>
    public class DocVariables : IDisposable
    {
        /// <summary>
        /// An inner backing integer field to keep the current dispatch id to enumerate all the Form variables.
        /// </summary>
        private static int FormVariablesDispId;

        /// <summary>
        /// An inner backing integer field to enumerate all the variables in the current file.
        /// </summary>
        private static int FreeVariablesDispId;

        /// <summary>
        /// An inner backing integer field to enumerate all the database variables.
        /// </summary>
        private static int DatabaseVariablesDispId;

        /// <summary>
        /// An inner backing integer field to obtain a targeted variable.
        /// </summary>
        private static int TargetedVariablesDispId;

        /// <summary>
        /// An inner backing field to keep innerObject in the scope of an instance object.
        /// </summary>
        private DispatchUtility.IDispatch _innerObject;

        /// <summary>
        /// Initializes the <see cref="DocVariables"/> class.
        /// </summary>
        /// <param name="item">The inner object of this <see cref="DocVariables"/>.</param>
        private static void InitDispIds(DispatchUtility.IDispatch item)
        {
            // DISPIDs are cached in static fields shared by all instances, so every inner object
            // is assumed to expose the same members with the same ids.
            if (item is not null)
            {
                // Zero is the "not yet looked up" marker; only FormVariablesDispId is checked, so
                // all four ids are fetched together on the first instance.
                if (FormVariablesDispId == 0)
                {
                    DispatchUtility.GetDispId(item, "FormVariables", out FormVariablesDispId, true);
                    DispatchUtility.GetDispId(item, "FreeVariables", out FreeVariablesDispId, true);
                    DispatchUtility.GetDispId(item, "DatabaseVariables", out DatabaseVariablesDispId, true);
                    DispatchUtility.GetDispId(item, "GetTargetedVariable", out TargetedVariablesDispId, true);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DocVariables"/> class.
        /// </summary>
        /// <param name="item">An instance of <see cref="DispatchUtility.IDispatch"/> that repreesent the inner object.</param>
        internal DocVariables(DispatchUtility.IDispatch item)
        {
            _innerObject = item;
            InitDispIds(_innerObject);
        }

        /// <summary>
        /// Obtains all the variables from the specified <see cref="DispatchUtility.IDispatch"/> using the specified <see cref="DataSourceType"/>.
        /// </summary>
        /// <param name="sourceType">The <see cref="DataSourceType"/>.</param>
        /// <param name="item">The <see cref="DispatchUtility.IDispatch"/>.</param>
        /// <returns>An array of <see cref="DocVariable"/>.</returns>
        internal DocVariable[] ReadVariables(DataSourceType sourceType, DispatchUtility.IDispatch item)
        {
            // The collection reports Count as a short, so the array holds at most 32767 entries; a
            // count of zero gives an empty array.
            int count = DispatchUtility.GetProperty<short>(item, "Count");
            DocVariable[] variables = new DocVariable[count];

            for (int i = 0; i < count; i++)
            {
                // The collection is 1-based while the array is 0-based, so index i maps to item i
                // + 1; for example, a Count of 3 reads items 1, 2 and 3 into slots 0, 1 and 2.
                var localItem = DispatchUtility.InvokeMember<DispatchUtility.IDispatch>(item, "Item", i + 1);

                // Properties are read in the order of the DocVariable constructor parameters; the
                // PickList wraps its own dispatch object, which is not released here.
                variables[i] = new DocVariable(
                    sourceType,
                    DispatchUtility.GetProperty<string>(localItem, "Name"),
                    DispatchUtility.GetProperty<string>(localItem, "Value"),
                    DispatchUtility.GetProperty<bool>(localItem, "CanBeMissing"),
                    DispatchUtility.GetProperty<bool>(localItem, "CanGetFromPrinter"),
                    DispatchUtility.GetProperty<string>(localItem, "Category"),
                    DispatchUtility.GetProperty<short>(localItem, "DataType"),
                    DispatchUtility.GetProperty<string>(localItem, "Description"),
                    DispatchUtility.GetProperty<bool>(localItem, "HasDefaultValue"),
                    DispatchUtility.GetProperty<int>(localItem, "MaxLength"),
                    DispatchUtility.GetProperty<bool>(localItem, "MustBeInPickList"),
                    new PickList(DispatchUtility.InvokeMember<DispatchUtility.IDispatch>(localItem, "PickList")),
                    DispatchUtility.GetProperty<string>(localItem, "QuickPrompt"),
                    DispatchUtility.GetProperty<string>(localItem, "SourceName"),
                    DispatchUtility.GetProperty<string>(localItem, "SourceType")
                );

                // Each item is released right after its values are copied, so the returned
                // DocVariable array holds no reference to it.
                DispatchUtility.Release(localItem);
            }

            return variables;
        }

        /// <summary>
        /// Obtains the Form variables.
        /// </summary>
        /// <returns>An array of form <see cref="DocVariable"/>.</returns>
        public DocVariable[] FormVariables()
        {
            // Uses the cached DISPID rather than a name lookup; the collection object returned is
            // released once it has been read.
            var variables = DispatchUtility.GetProperty<DispatchUtility.IDispatch>(this._innerObject, FormVariablesDispId);
            var docVariables = this.ReadVariables(DataSourceType.Form, variables);

            DispatchUtility.Release(variables);
            return docVariables;
        }

        /// <summary>
        /// Obtains the Free variables.
        /// </summary>
        /// <returns>An array of file <see cref="DocVariable"/>.</returns>
        public DocVariable[] FreeVariables()
        {
            var variables = DispatchUtility.GetProperty<DispatchUtility.IDispatch>(this._innerObject, FreeVariablesDispId);
            var docVariables = this.ReadVariables(DataSourceType.Free, variables);

            DispatchUtility.Release(variables);
            return docVariables;
        }

        /// <summary>
        /// Obtains the Database variables.
        /// </summary>
        /// <returns>An array of database <see cref="DocVariable"/>.</returns>
        public DocVariable[] DatabaseVariables()
        {
            var variables = DispatchUtility.GetProperty<DispatchUtility.IDispatch>(this._innerObject, DatabaseVariablesDispId);
            var docVariables = this.ReadVariables(DataSourceType.Database, variables);

            DispatchUtility.Release(variables);
            return docVariables;
        }

        /// <summary>
        /// Write a new <see cref="DocVariable"/>.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public void WriteVariable(string name, string value)
        {
            // The engine looks up the variable by name; a null result means no match, and then
            // nothing is written and no error is raised.
            var docVar = DispatchUtility.InvokeMember<DispatchUtility.IDispatch>(this._innerObject, TargetedVariablesDispId, name);
            if (docVar is not null)
            {
                DispatchUtility.SetProperty(docVar, "Value", value);
                DispatchUtility.Release(docVar);
            }
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            // Setting the field to default afterwards makes repeated Dispose calls release the COM
            // object only once.
            if (this._innerObject is not default(DispatchUtility.IDispatch))
            {
                DispatchUtility.Release(this._innerObject);
            }

            this._innerObject = default;
        }
    }
}
