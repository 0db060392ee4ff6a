namespace SyvaTor.QuaneTra
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Provides access to the product information of the print engine.
    /// </summary>
    public class ProductInfos : IDisposable
    {
        /// <summary>
        /// An inner backing integer field to keep the current dispatch id to retrieve and set addon.
        /// </summary>
        private static int AddonDispId;

        /// <summary>
        /// An inner backing field for the inner dispatch object.
        /// </summary>
        private DispatchUtility.IDispatch _innerObject;

        /// <summary>
        /// Initializes the <see cref="ProductInfos"/> class.
        /// </summary>
        /// <param name="item">The inner object of this <see cref="ProductInfos"/>.</param>
        private static void InitDispIds(DispatchUtility.IDispatch item)
        {
            if (item is not null)
            {
                // Unlike DocVariables, there is no zero check, so the DISPID is looked up again on
                // every construction and the shared static is overwritten each time.
                DispatchUtility.GetDispId(item, "Addon", out AddonDispId, true);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductInfos"/> class.
        /// </summary>
        /// <param name="item">An instance of <see cref="DispatchUtility.IDispatch"/> that repreesent the inner object.</param>
        internal ProductInfos(DispatchUtility.IDispatch item)
        {
            this._innerObject = item;
            InitDispIds(this._innerObject);
        }

        #region Addon

        /// <summary>
        /// Sets the addon value on the inner <see cref="DispatchUtility.IDispatch"/>.
        /// Setter for <see cref="AddonDispId"/>.
        /// </summary>
        /// <param name="addon">The addon value.</param>
        public void SetAddon(short addon) =>
            DispatchUtility.InvokeMember(this._innerObject, AddonDispId, addon);

        /// <summary>
        /// Obtains the addon value from the inner <see cref="DispatchUtility.IDispatch"/>.
        /// Getter for <see cref="AddonDispId"/>.
        /// </summary>
        /// <returns>An <see cref="short"/>.</returns>
        public short GetAddon() =>
           DispatchUtility.InvokeMember<short>(this._innerObject, AddonDispId);
        #endregion

        /// <inheritdoc/>
        public void Dispose()
        {
            // The field is cleared after release, so calling Dispose again does not release the
            // COM object a second time.
            if (this._innerObject is not default(DispatchUtility.IDispatch))
            {
                DispatchUtility.Release(this._innerObject);
            }

            this._innerObject = default;
        }
    }
}
