using Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using SyvaTor.Entities;
using Plugin = SyvaTor.Plugin;

namespace SyvaTor.QuaneTra
{
    /// <summary>
    /// This class defines an independent copy of an open document in Jalrivex.
    /// </summary>
    public class Document : IDisposable
    {
        #region const values
        /// <summary>
        /// Property name to read or change the FullName property.
        /// </summary>
        private static int DISPID_FULLNAME;

        /// <summary>
        /// Property name to read or change the TriggerForm property.
        /// </summary>
        private static int DISPID_TRIGGERFORM;

        /// <summary>
        /// Property name to read or change the ViewOrientation property.
        /// </summary>
        private static int DISPID_VIEWORIENT;

        /// <summary>
        /// Property name to change the HorzPrintOffset property.
        /// </summary>
        private static int DISPID_HORZPRINTOFFSET;

        /// <summary>
        /// Property name to change the VertPrintOffset property.
        /// </summary>
        private static int DISPID_VERTPRINTOFFSET;

        /// <summary>
        /// Property name to obtain the Printer property. This property can be used for more advanced drivers.
        /// </summary>
        private static int DISPID_PRINTER;

        /// <summary>
        /// Property name to obtain the DocObjects property.
        /// </summary>
        private static int DISPID_DOCOBJECTS;

        /// <summary>
        /// Property to read or change the print name.
        /// </summary>
        private static int DISPID_PRINTNAME;

        /// <summary>
        /// The print label method.
        /// </summary>
        private static int DISPID_PRINTLABEL;

        /// <summary>
        /// The print archived label method.
        /// </summary>
        private static int DISPID_PRINTLABELEX;

        /// <summary>
        /// The form feed method.
        /// </summary>
        private static int DISPID_FORMFEED;

        /// <summary>
        /// The print label to PDF method.
        /// </summary>
        private static int DISPID_PRINTLABELTOPDF;

        /// <summary>
        /// The add watermark method.
        /// </summary>
        private static int DISPID_ADDWATERMARK;

        /// <summary>
        /// Property to obtain the variable list.
        /// </summary>
        private static int DISPID_READVARIABLES;

        /// <summary>
        /// The write variables method.
        /// </summary>
        private static int DISPID_WRITEVARIABLES;

        /// <summary>
        /// The close document method.
        /// </summary>
        private static int DISPID_CLOSE;

        /// <summary>
        /// The copy image to file method
        /// </summary>
        private static int DISPID_COPYIMAGETOFILE;

        /// <summary>
        /// The rotate image method
        /// </summary>
        private static int DISPID_ROTATE;

        /// <summary>
        /// The Variables Method.
        /// </summary>
        private static int DISPID_VARIABLES;

        /// <summary>
        /// The Format Property
        /// </summary>
        private static int DISPID_FORMAT;

        /// <summary>
        /// The database property
        /// </summary>
        private static int DISPID_DATABASE;

        /// <summary>
        /// Property to read or change whether the lookup tables are refreshed before printing.
        /// </summary>
        private static int DISPID_PRINTJOB;
        #endregion

        /// <summary>
        /// Contruct the document based on the IDispatch object.
        /// </summary>
        /// <param name="document">The dispatch object that represents this document.</param>
        internal Document(DispatchUtility.IDispatch document, string originalName = "")
        {
            Name = string.Empty;
            ExtesionWithVersion = string.Empty;
            m_IDocument = document;
            Extension = string.Empty;
            // A null dispatch object leaves every name empty and reads no properties, since each
            // of them would call through the null object.
            if (!IsValid) return;

            // The ids must be loaded before FullName and Printer are read below, because those
            // getters use the static ids.
            LoadDispIds(m_IDocument);
            string fullName = FullName;
            // Name is the full name with any version suffix removed; IsTheSame compares against
            // it.
            Name = NameWithoutVersion(fullName);
            // ExtesionWithVersion keeps the version suffix, for example ".lbl_3", while Extension
            // below comes from the stripped name, for example ".lbl".
            ExtesionWithVersion = Path.GetExtension(Utils.RemoveInvalidPathChars(fullName));
            Extension = Path.GetExtension(Utils.RemoveInvalidPathChars(Name));
            // The printer is fetched once and kept, so Dispose can release it along with the
            // document.
            Prn = Printer;
            // When no original name is supplied the current full name is used, so the first check
            // in IsTheSame still has a value to compare.
            OriginalName = string.IsNullOrEmpty(originalName) ? FullName : originalName;
        }

        #region properties
        public string Name { get; private set; }
        public string OriginalName { get; private set; }
        public string ExtesionWithVersion { get; private set; }
        public string Extension { get; private set; }

        /// <summary>
        /// The associated printer.
        /// </summary>
        public Printer Prn { get; set; }

        /// <summary>
        /// Indicates if this document is open and available.
        /// </summary>
        public bool IsValid { get { return m_IDocument != null; } }

        /// <summary>
        /// Indicates if the tables should be refreshed before printing labels. False should only be set where the lookup fields are not used.
        /// </summary>
        public bool RefreshTableLookupBeforePrinting
        {
            get
            {
                // The lookup refresh flag is held by the member named "PrintJob".
                return DispatchUtility.GetProperty<bool>(m_IDocument, DISPID_PRINTJOB);
            }
            set
            {
                DispatchUtility.SetProperty(m_IDocument, DISPID_PRINTJOB, value);
            }
        }

        /// <summary>
        /// The underlying dispatch object of this document.
        /// </summary>
        public DispatchUtility.IDispatch IDocument
        {
            get { return m_IDocument; }
        }

        /// <summary>
        /// The full name of the document.
        /// </summary>
        public string FullName
        {
            get
            {
                // FullName is read again from the COM object on every access, so the constructor
                // reads it twice.
                return DispatchUtility.GetProperty<string>(m_IDocument, DISPID_FULLNAME, null);
            }
        }
        #endregion

        #region methods
        /// <summary>
        /// Determines if this document is the same as the designated file name. The original name is checked first,
        /// then the name without version together with the extension, with or without version.
        /// </summary>
        /// <param name="fileName">The document to check.</param>
        /// <returns>True if the current document represents the one submitted as filename param.</returns>
        public bool IsTheSame(string fileName)
        {
            //validate the extension if the path contains it.
            string extension;

            // Check if the passed in file name is the same as the filepath of the document.
            if (OriginalName.Equals(fileName, StringComparison.InvariantCultureIgnoreCase))
            {
                // The exact path the caller first opened the document with is the cheapest and
                // most exact match, so it is tried before any version stripping.
                return true; // Matches the original supplied file path name.
            }

            // Version only check
            extension = Path.GetExtension(Utils.RemoveInvalidPathChars(fileName));

            // The given name is stripped of its version and made absolute against the label path
            // before it is compared with Name, which was stripped the same way in the constructor.
            // Both sides must be normalised alike or a versioned file would never match.
            if (String.Compare(Utils.Absolute(NameWithoutVersion(fileName), Plugin.PathLabel), this.Name,
                StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                // The base names already match here, so the file is accepted if its extension
                // matches either the versioned or the plain extension of this document, for
                // example ".lbl_3" or ".lbl".
                if (String.Compare(extension, ExtesionWithVersion, StringComparison.InvariantCultureIgnoreCase) == 0) return true;
                if (String.Compare(extension, Extension, StringComparison.InvariantCultureIgnoreCase) == 0) return true;
            }
            // Not otherwise determined it is the same.
            return false;
        }

        /// <summary>
        /// Allows the COM side to trigger a specified form.
        /// </summary>
        public TriggerFormType TriggerForm
        {
            get
            {
                return (TriggerFormType)DispatchUtility.GetProperty<Int16>(m_IDocument, DISPID_TRIGGERFORM);
            }
            set
            {
                // The enum is sent as a 16-bit integer; the getter reads it back the same way.
                DispatchUtility.SetProperty(m_IDocument, DISPID_TRIGGERFORM, (Int16)value);
            }
        }

        /// <summary>
        /// The orientation to view the image for this job in.
        /// </summary>
        public RotationType ViewOrientation
        {
            get
            {
                return (RotationType)DispatchUtility.GetProperty<Int16>(m_IDocument, DISPID_VIEWORIENT);
            }
            set
            {
                // The view orientation is written by invoking the member with the value, not
                // through SetProperty as the other setters do.
                DispatchUtility.InvokeMember(m_IDocument, DISPID_VIEWORIENT, (Int16)value);
            }
        }

        /// <summary>
        /// The horizontal printing offset from the left hand side.
        /// </summary>
        public Int32 HorzPrintOffset
        {
            get
            {
                return DispatchUtility.GetProperty<Int32>(m_IDocument, DISPID_HORZPRINTOFFSET);
            }
            set
            {
                DispatchUtility.SetProperty(m_IDocument, DISPID_HORZPRINTOFFSET, value);
            }
        }

        /// <summary>
        /// The vertical printing offset from the top.
        /// </summary>
        public Int32 VertPrintOffset
        {
            get
            {
                return DispatchUtility.GetProperty<Int32>(m_IDocument, DISPID_VERTPRINTOFFSET);
            }
            set
            {
                DispatchUtility.SetProperty(m_IDocument, DISPID_VERTPRINTOFFSET, value);
            }
        }


        /// <summary>
        /// Returns the corresponding printer for this document.
        /// </summary>
        public Printer Printer
        {
            get
            {
                DispatchUtility.IDispatch idocPrinter = DispatchUtility.GetProperty<DispatchUtility.IDispatch>(m_IDocument, DISPID_PRINTER);
                // Each read fetches the printer again and wraps it in a new Printer object, so
                // this is not the same instance as Prn.
                return new Printer(idocPrinter);
            }
        }

        /// <summary>
        /// Returns the objects on this document.
        /// </summary>
        public DocObjects DocObjects
        {
            get
            {
                DispatchUtility.IDispatch idocObjects = DispatchUtility.GetProperty<DispatchUtility.IDispatch>(m_IDocument, DISPID_DOCOBJECTS);
                // Each read wraps a newly fetched dispatch object.
                return new DocObjects(idocObjects);
            }
        }


        /// <summary>
        /// The name to send to Print Manager and attach to the File on Print event.
        /// </summary>
        public String PrintName
        {
            get
            {
                return DispatchUtility.GetProperty<string>(m_IDocument, DISPID_PRINTNAME);
            }
            set
            {
                DispatchUtility.SetProperty(m_IDocument, DISPID_PRINTNAME, value);
            }
        }

        /// <summary>
        /// Cause a label to print.
        /// This method functions for two different node types. Production labels and cut label layouts.
        /// quantity - means number of labels. This applies to prouction labels such as RFID and Mint labels.
        /// labelCopy - number of labels. This applies to cut labels.
        /// interCut - is a boolean to indicate if intercut is on. This applies to cut labels.
        /// pageCopy - number of copy of a layout. This applies to production labels.
        /// noFrom - the offset record number from where the print will start. This applies to production labels only.
        /// </summary>
        /// <param name="quantity">The number of labels to print</param>
        /// <param name="interCut">Indicates that intercut is on or off</param>
        /// <param name="pageCopy">The number of page copies.</param>
        /// <param name="noFrom">The starting offset of the record count.</param>
        /// <param name="fileName">The name of the file that will be redirect to.</param>
        public bool PrintLabel(int quantity, int labelCopy = 1, int interCut = 1, int pageCopy = 1, int noFrom = 0, string fileName = "")
        {
            // The COM method returns a 16-bit integer, which is turned into true for any non-zero
            // value.
            return Convert.ToBoolean(DispatchUtility.InvokeMember<Int16>(m_IDocument, DISPID_PRINTLABEL, quantity, labelCopy, interCut, pageCopy, noFrom, fileName));
        }


        /// <summary>
        /// Cause printing of a single label to file that has been archived.
        /// This method functions for two different node types. Production labels and cut label layouts.
        /// quantity - means number of labels. This applies to prouction labels such as RFID and Mint labels.
        /// labelCopy - number of labels. This applies to cut labels.
        /// interCut - is a boolean to indicate if intercut is on. This applies to cut labels.
        /// pageCopy - number of copy of a layout. This applies to production labels.
        /// noFrom - the offset record number from where the print will start. This applies to production labels only.
        /// </summary>
        /// <param name="tcArchivelabelId">The Id of the label in the tcArchivedLabel table to reprint.</param>
        /// <param name="quantity">The number of labels to print</param>
        /// <param name="interCut">Indicates that intercut is on or off</param>
        /// <param name="pageCopy">The number of page copies.</param>
        /// <param name="noFrom">The starting offset of the record count.</param>
        /// <param name="fileName">The name of the file that will be redirect to.</param>

        public bool PrintLabelEx(long tcArchivelabelId, int quantity, int labelCopy = 1, int interCut = 1, int pageCopy = 1, int noFrom = 0, string fileName = "")
        {
            // The archived label id is passed last, after the same arguments PrintLabel sends, so
            // the order must follow the COM signature and not the order of this method's
            // parameters.
            return Convert.ToBoolean(DispatchUtility.InvokeMember<Int16>(m_IDocument, DISPID_PRINTLABELEX, quantity, labelCopy, interCut, pageCopy, noFrom, fileName, tcArchivelabelId));
        }

        /// <summary>
        /// Form Feed
        /// </summary>
        public bool FormFeed()
        {
            return Convert.ToBoolean(DispatchUtility.InvokeMember<Int16>(m_IDocument, DISPID_FORMFEED));
        }

        /// <summary>
        /// Cause a label to print to PDF.
        /// This method functions for two different node types. Production labels and cut label layouts.
        /// quantity - means number of labels. This applies to prouction labels such as RFID and Mint labels.
        /// labelCopy - number of labels. This applies to cut labels.
        /// pageCopy - number of copy of a layout. This applies to production labels.
        /// noFrom - the offset record number from where the print will start. This applies to production labels only.
        /// </summary>
        /// <param name="quantity">The number of labels to print</param>
        /// <param name="pageCopy">The number of page copies.</param>
        /// <param name="noFrom">The starting offset of the record count.</param>
        /// <param name="fileName">The name of the file that will be redirect to.</param>
        public bool PrintLabelToPDF(string fileName, int quantity, int labelCopy = 1, int pageCopy = 1, int noFrom = 0,
                                   int percent = 100, int mode = 1, string jobName = "", long tcArchivelabelId = 0)
        {
            // Unlike PrintLabel, this call reads its result directly as a bool and passes fileName
            // first, to follow the COM signature.
            return DispatchUtility.InvokeMember<bool>(m_IDocument, DISPID_PRINTLABELTOPDF, fileName, quantity,
                                                      labelCopy, pageCopy, noFrom, percent, mode, jobName,
                                                      tcArchivelabelId);
        }

        /// <summary>
        /// Adds a watermark to the document.
        /// </summary> 
        /// <param name="str">The string to add.</param>
        /// <param name="flags">The watermark flags.</param>
        public void AddWatermark(string str, int flags)
        {
            // A zero id means the AddWatermark lookup gave no id, so the call is skipped and the
            // watermark is dropped without any error.
            if (DISPID_ADDWATERMARK != 0)
                DispatchUtility.InvokeMember(m_IDocument, DISPID_ADDWATERMARK, str, flags);
        }

        /// <summary>
        /// Read the document variables.
        /// </summary>
        public Dictionary<string, string> ReadVariables(DataSourceType type)
        {
            Dictionary<string, string> variables = new Dictionary<string, string>();
            // The result is read as a two-column array of name and value rows, walked from index 0
            // up to the upper bound of the first dimension.
            object[,] var = DispatchUtility.InvokeMember<object[,]>(m_IDocument, DISPID_READVARIABLES, (int)type);
            // A null result gives an empty dictionary rather than an error.
            if (var == null) return variables;
            for (int i = 0; i <= var.GetUpperBound(0); i++)
            {
                // Dictionary.Add throws on a duplicate name, and ToString throws on a null cell.
                variables.Add(var[i, 0].ToString(), var[i, 1].ToString());
            }
            return variables;
        }

        /// <summary>
        /// Write document variable.
        /// </summary>
        /// <param name="vars">The variables to write.</param>
        public void WriteVariables(Dictionary<string, string> vars)
        {
            // The array has one row per variable, with the name in column 0 and the value in
            // column 1, matching the layout ReadVariables reads back. An empty dictionary sends a
            // zero-row array.
            object[,] srcArr = new object[vars.Count, 2];
            int row = 0;
            foreach (KeyValuePair<string, string> pair in vars)
            {
                srcArr[row, 0] = pair.Key;
                srcArr[row, 1] = pair.Value;
                row++;
            }

            DispatchUtility.InvokeMember(m_IDocument, DISPID_WRITEVARIABLES, srcArr);
        }

        /// <summary>
        /// Close the document.
        /// </summary>
        /// <param name="bSave">If true, writes the variables to the file before closing. else, do not save.</param>
        public void Close(bool bSave)
        {
            DispatchUtility.InvokeMember(m_IDocument, DISPID_CLOSE, bSave);
        }

        /// <summary>
        /// Copy the image to a file
        /// </summary>
        public string CopyImageToFile(BitsPerPixel colors, string extension, short rotation, short percent, String fileName)
        {
            // The colour depth is sent as a short, and the result is the string the COM method
            // returns.
            return DispatchUtility.InvokeMember<string>(m_IDocument, DISPID_COPYIMAGETOFILE,
                                                        (short)colors, extension,
                                                        rotation, percent,
                                                        fileName);
        }

        /// <summary>
        /// Rotate the image
        /// </summary>
        public void Rotate(int lRotate)
        {
            DispatchUtility.InvokeMember(m_IDocument, DISPID_ROTATE, lRotate);
        }

        /// <summary>
        /// Get the variables
        /// </summary>
        public DocVariables Variables()
        {
            return new DocVariables(DispatchUtility.GetProperty<DispatchUtility.IDispatch>(m_IDocument, DISPID_VARIABLES));
        }

        /// <summary>
        /// Get the format
        /// </summary>
        public Format Format
        {
            get
            {
                return new Format(DispatchUtility.GetProperty<DispatchUtility.IDispatch>(m_IDocument, DISPID_FORMAT));
            }
        }

        /// <summary>
        /// Get the database
        /// </summary>
        public Database Database
        {
            get
            {
                return new Database(DispatchUtility.GetProperty<DispatchUtility.IDispatch>(m_IDocument, DISPID_DATABASE));
            }
        }

        #endregion

        #region private variables
        // The current document stored internally.
        private DispatchUtility.IDispatch m_IDocument;
        #endregion

        #region rotation information
        // Dictionary to define rotation constants.
        public static Dictionary<RotationType, Int16> OrientationAngles = new Dictionary<RotationType, Int16>()
                                                                    {
                                                                        {RotationType.Rotate0, 0},
                                                                        {RotationType.Rotate90 ,90},
                                                                        {RotationType.Rotate180, 180},
                                                                        {RotationType.Rotate270, 270}
                                                                    };

        #endregion

        /// <summary>
        /// Removes the version part of the extension from the given name.
        /// </summary>
        public static String NameWithoutVersion(string name)
        {
            int index;
            // Only names starting with "Auto\" carry a version suffix; any other name is returned
            // unchanged. The check is case sensitive and expects a backslash.
            if (!name.StartsWith(@"Auto\"))
                return name;

            // An "Auto\" name with no extension has no version to strip and is returned as it is.
            string extension = Path.GetExtension(Utils.RemoveInvalidPathChars(name));
            if (string.IsNullOrEmpty(extension))
                return name;

            // The version follows the first underscore in the extension. For example
            // "Auto\Box.lbl_3" has the extension ".lbl_3" with the underscore at index 4, so 6 - 4
            // = 2 characters are cut and "Auto\Box.lbl" is returned.
            index = extension.IndexOf('_');
            if (index >= 0)
            {
                // The cut is measured from the end of the full name, so any folder part before the
                // extension is kept.
                return name.Substring(0, name.Length - (extension.Length - index));
            }
            return name;

        }

        public void Dispose()
        {
            // Close the operator.
            if (Prn != null)
            {
                // The printer is disposed before the document is released, since it was obtained
                // from the document.
                Prn.Dispose();
            }

            // Close the document.
            if (m_IDocument != null)
            {
                // The COM reference is released and the field is cleared, so IsValid turns false
                // and a second Dispose does nothing for the document.
                DispatchUtility.Release(m_IDocument);
                m_IDocument = null;
            }

        }

        /// <summary>
        /// Loads all the dispatch identifiers once from the given document.
        /// </summary>
        private static void LoadDispIds(DispatchUtility.IDispatch document)
        {
            // The dispatch ids are static and shared by every Document, so they are looked up only
            // from the first valid document; a non-zero FullName id marks them as loaded. This
            // assumes every document exposes the same ids, and a FullName id of zero would make
            // the lookup run again each time.
            if (document == null || DISPID_FULLNAME != 0)
                return;

            DispatchUtility.GetDispId(document, "FullName", out DISPID_FULLNAME, true);
            DispatchUtility.GetDispId(document, "TriggerForm", out DISPID_TRIGGERFORM, true);
            DispatchUtility.GetDispId(document, "ViewOrientation", out DISPID_VIEWORIENT, true);
            DispatchUtility.GetDispId(document, "HorzPrintOffset", out DISPID_HORZPRINTOFFSET, true);
            DispatchUtility.GetDispId(document, "VertPrintOffset", out DISPID_VERTPRINTOFFSET, true);
            DispatchUtility.GetDispId(document, "Printer", out DISPID_PRINTER, true);
            DispatchUtility.GetDispId(document, "DocObjects", out DISPID_DOCOBJECTS, true);
            DispatchUtility.GetDispId(document, "PrintName", out DISPID_PRINTNAME, true);
            DispatchUtility.GetDispId(document, "PrintLabel", out DISPID_PRINTLABEL, true);
            DispatchUtility.GetDispId(document, "PrintLabelEx", out DISPID_PRINTLABELEX, true);
            DispatchUtility.GetDispId(document, "FormFeed", out DISPID_FORMFEED, true);
            DispatchUtility.GetDispId(document, "PrintLabelToPDF", out DISPID_PRINTLABELTOPDF, true);
            // AddWatermark is looked up with the last argument false, unlike every other member,
            // and AddWatermark checks for a zero id before calling, so a zero id here makes
            // watermarking a silent no-op.
            DispatchUtility.GetDispId(document, "AddWatermark", out DISPID_ADDWATERMARK, false);
            DispatchUtility.GetDispId(document, "ReadVariables", out DISPID_READVARIABLES, true);
            DispatchUtility.GetDispId(document, "WriteVariables", out DISPID_WRITEVARIABLES, true);
            DispatchUtility.GetDispId(document, "Close", out DISPID_CLOSE, true);
            DispatchUtility.GetDispId(document, "CopyImageToFile", out DISPID_COPYIMAGETOFILE, true);
            DispatchUtility.GetDispId(document, "Rotate", out DISPID_ROTATE, true);
            DispatchUtility.GetDispId(document, "Variables", out DISPID_VARIABLES, true);
            DispatchUtility.GetDispId(document, "Format", out DISPID_FORMAT, true);
            DispatchUtility.GetDispId(document, "Database", out DISPID_DATABASE, true);
            DispatchUtility.GetDispId(document, "PrintJob", out DISPID_PRINTJOB, true);
        }
    }
}
