namespace SyvaTor.Entities
{
    using System;
    using PluginInterface;
    using SyvaTor.Abstractions;
    using SyvaTor.Enums;
    using SyvaTor.Interfaces.Entities;
    using SyvaTor.Services;
    using SyvaTor.QuaneTra;

    /// <summary>
    /// Represent a real implementation of a <see cref="PrintEngine"/> item.
    /// </summary>
    public class PrintEngineItem : DisposableBase, IPrintEngineItem
    {
        /// <summary>
        /// An inner backing field for <see cref="Type"/>.
        /// </summary>
        private EngineType _type;

        /// <summary>
        /// An inner backing field for <see cref="CreationTime"/>.
        /// </summary>
        private DateTime _creationTime;

        /// <summary>
        /// An inner backing field for <see cref="LastUsedTime"/>.
        /// </summary>
        private DateTime _lastUsedTime;

        /// <summary>
        /// An inner backing field for <see cref="PrintEnginesPool.InternalPoolItem"/>.
        /// </summary>
        private PrintEnginesPool.InternalPoolItem _internalPoolItem;

        /// <summary>
        /// Initializes a new instance of the <see cref="PrintEngineItem"/> class.
        /// </summary>
        /// <param name="type">The <see cref="EngineType"/>.</param>
        /// <param name="item">An instance of the <see cref="PrintEnginesPool.InternalPoolItem"/>.</param>
        public PrintEngineItem(EngineType type, PrintEnginesPool.InternalPoolItem item)
        {
            // The pool item must be stored first, because Engine and the trace below read through
            // it.
            this._internalPoolItem = item;
            this.Type = type;

            // Both times are copied once here and do not follow later changes on the pool item.
            CreationTime = this._internalPoolItem.CreationTime;
            LastUsedTime = this._internalPoolItem.LastUsedTime;

            // Freeze the print engine.
            this._internalPoolItem.Freeze();

            // Engine is read after Freeze so the logged id belongs to the engine this item now
            // holds.
            TraceManager.Instance.WriteInfo("PrintEngineItem", TracingLevel.DEBUG, nameof(PrintEngine), "The object {0} with id {1} was frozen.", nameof(PrintEngine), this.Engine.Pid);
        }

        /// <summary>
        /// Obtains the <see cref="Engine"/> type.
        /// </summary>
        public EngineType Type
        {
            get => _type;

            private set => _type = value;
        }

        /// <summary>
        /// Obtains the time the <see cref="Engine"/> was created.
        /// </summary>
        public DateTime CreationTime
        {
            get => _creationTime;

            private set => _creationTime = value;
        }

        /// <summary>
        /// Obtains the last time the <see cref="Engine"/> was used.
        /// </summary>
        public DateTime LastUsedTime
        {
            get => _lastUsedTime;

            private set => _lastUsedTime = value;
        }

        /// <summary>
        /// Obtains the <see cref="PrintEngine"/>.
        /// </summary>
        public PrintEngine Engine => this._internalPoolItem?.Engine;

        /// <inheritdoc/>
        protected override void BeforeDispose(bool manual)
        {
            // Both branches read Engine.Pid, which needs the pool item still set; clearing it must
            // stay after these calls.
            if (manual)
            {
                TraceManager.Instance.WriteInfo("PrintEngineItem", TracingLevel.DEBUG, nameof(PrintEngine), "The object {0} with id {1} was unfrozen.", nameof(PrintEngine), this.Engine.Pid);
            }
            else
            {
                TraceManager.Instance.WriteWarning("PrintEngineItem", TracingLevel.DEBUG, nameof(PrintEngine), "The object {0} with id {1} was unfrozen automatically through disposing.", nameof(PrintEngine), this.Engine.Pid);
            }

            // Unfreeze the print engine.
            this._internalPoolItem.Unfreeze();

            // Clearing the reference makes Engine return null after dispose, through the
            // null-conditional getter.
            this._internalPoolItem = default;
            base.BeforeDispose(manual);
        }
    }
}
