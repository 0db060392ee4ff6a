namespace SyvaTor.Entities
{
    using System;
    using PluginInterface;
    using SyvaTor.Abstractions;
    using SyvaTor.Enums;
    using SyvaTor.Interfaces.Entities;
    using SyvaTor.QuaneTra;

    /// <summary>
    /// Represent a dummy implementation of a <see cref="PrintEngine"/> item.
    /// </summary>
    public class DummyPrintEngineItem : DisposableBase, IPrintEngineItem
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
        /// An inner backing field for <see cref="Engine"/>.
        /// </summary>
        private PrintEngine _engine;

        /// <summary>
        /// Initializes a new instance of the <see cref="DummyPrintEngineItem"/> class.
        /// </summary>
        /// <param name="type">The <see cref="EngineType"/>.</param>
        /// <param name="item">An instance of the <see cref="PrintEngine"/>.</param>
        public DummyPrintEngineItem(EngineType type, PrintEngine item)
        {
            // The engine is owned by this item from here on; disposing the item calls Quit on it,
            // so the caller must not quit or reuse it separately.
            Type = type;
            this.Engine = item;

            // Stamped with local time at wrap time, not when the engine process started.
            CreationTime = DateTime.Now;

            // Reads Engine.Pid right away, so a null item throws here, after the fields are
            // already set.
            TraceManager.Instance.WriteInfo("DummyPrintEngineItem", TracingLevel.DEBUG, nameof(PrintEngine), "The object {0} with id {1} was created.", nameof(PrintEngine), this.Engine.Pid);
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
        /// On dummy engines this property has no use.
        /// </summary>
        public DateTime LastUsedTime => DateTime.MinValue;

        /// <summary>
        /// Obtains the <see cref="PrintEngine"/>.
        /// </summary>
        public PrintEngine Engine
        {
            get => _engine;

            private set => _engine = value;
        }

        /// <inheritdoc/>
        protected override void BeforeDispose(bool manual)
        {
            // manual is true only when Dispose was called; false means the finalizer reached this
            // object, which is logged as a warning.
            if (manual)
            {
                TraceManager.Instance.WriteInfo("DummyPrintEngineItem", TracingLevel.DEBUG, nameof(PrintEngine), "The object {0} with id {1} was disposed manually.", nameof(PrintEngine), this.Engine.Pid);
            }
            else
            {
                TraceManager.Instance.WriteWarning("DummyPrintEngineItem", TracingLevel.DEBUG, nameof(PrintEngine), "The object {0} with id {1} was disposed automatically.", nameof(PrintEngine), this.Engine.Pid);
            }

            // Releas the print engine.
            this.Engine.Quit();

            // The base call comes last so the trace lines above still see a live Engine.
            base.BeforeDispose(manual);
        }
    }
}
