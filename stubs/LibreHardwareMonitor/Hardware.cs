// Stand-in for the LibreHardwareMonitor sensor library (not the real one), so the project's code
// builds and runs without the hardware device and its drivers. Written from the callers
// (TorviMex/sb/SDK/Systems/SensorsInforamtion.cs and its UpdateVisitor), not from the
// maker's source: only the types and members that code calls or implements, with plain behaviour.
//
// A Computer lists the hardware registered on the stand-in, and nothing else: none unless a test
// or a try registers some with Computer.Register(...) (StandInHardware / StandInSensor are simple
// concrete classes for that). Open() takes the registered list, Close() lets it go, and
// Accept/Traverse walk it as the visitor pattern says.

namespace LibreHardwareMonitor.Hardware
{
    /// <summary>Kind of a hardware item. Only the members the project names.</summary>
    public enum HardwareType
    {
        Cpu,
        GpuNvidia,
        GpuIntel,
    }

    /// <summary>Kind of a sensor. Temperature is what the project names; Load is here only so a
    /// test can make a sensor that is not a temperature.</summary>
    public enum SensorType
    {
        Temperature,
        Load,
    }

    /// <summary>Visitor over the computer, its hardware, their sensors and the sensors' parameters.</summary>
    public interface IVisitor
    {
        void VisitComputer(IComputer computer);
        void VisitHardware(IHardware hardware);
        void VisitSensor(ISensor sensor);
        void VisitParameter(IParameter parameter);
    }

    /// <summary>A sensor parameter. Named by IVisitor; the stand-in's sensors have none.</summary>
    public interface IParameter
    {
        void Accept(IVisitor visitor);
    }

    public interface IComputer
    {
        /// <summary>Calls Accept on each hardware item of the computer.</summary>
        void Traverse(IVisitor visitor);
    }

    public interface IHardware
    {
        HardwareType HardwareType { get; }
        string Name { get; }
        /// <summary>Path-like identifier; callers only turn it into a string.</summary>
        string Identifier { get; }
        ISensor[] Sensors { get; }
        IHardware[] SubHardware { get; }
        /// <summary>Refreshes the readings from the device.</summary>
        void Update();
        /// <summary>Calls visitor.VisitHardware(this).</summary>
        void Accept(IVisitor visitor);
        /// <summary>Calls Accept on each sub-hardware item and each sensor.</summary>
        void Traverse(IVisitor visitor);
    }

    public interface ISensor
    {
        SensorType SensorType { get; }
        string Name { get; }
        /// <summary>Current reading; null when there is none.</summary>
        float? Value { get; }
        /// <summary>Lowest reading seen; null when there has been none.</summary>
        float? Min { get; }
        /// <summary>Highest reading seen; null when there has been none.</summary>
        float? Max { get; }
        TimeSpan ValuesTimeWindow { get; }
        /// <summary>Calls visitor.VisitSensor(this).</summary>
        void Accept(IVisitor visitor);
        /// <summary>Calls Accept on each parameter (the stand-in's sensors have none).</summary>
        void Traverse(IVisitor visitor);
    }

    /// <summary>
    /// The machine's hardware. On the stand-in that is the hardware registered with
    /// <see cref="Register"/> (shared by every Computer): Open() takes a copy of it into
    /// <see cref="Hardware"/>, Close() empties Hardware again.
    /// </summary>
    public class Computer : IComputer
    {
        private static readonly object registryLock = new object();
        private static readonly List<IHardware> registered = new List<IHardware>();

        private readonly List<IHardware> hardware = new List<IHardware>();

        /// <summary>Adds a hardware item that every Computer opened from now on lists.</summary>
        public static void Register(IHardware item)
        {
            if (item == null) throw new ArgumentNullException(nameof(item));
            lock (registryLock) registered.Add(item);
        }

        /// <summary>Removes a registered hardware item; true when it was registered.</summary>
        public static bool Unregister(IHardware item)
        {
            lock (registryLock) return registered.Remove(item);
        }

        /// <summary>Removes every registered hardware item.</summary>
        public static void ClearRegistered()
        {
            lock (registryLock) registered.Clear();
        }

        /// <summary>The hardware registered on the stand-in right now.</summary>
        public static IReadOnlyList<IHardware> Registered
        {
            get { lock (registryLock) return registered.ToArray(); }
        }

        // Which groups of hardware to open. Plain properties: the stand-in lists what is registered.
        public bool IsCpuEnabled { get; set; }
        public bool IsGpuEnabled { get; set; }
        public bool IsMemoryEnabled { get; set; }
        public bool IsMotherboardEnabled { get; set; }
        public bool IsControllerEnabled { get; set; }
        public bool IsNetworkEnabled { get; set; }
        public bool IsStorageEnabled { get; set; }
        public bool IsBatteryEnabled { get; set; }
        public bool IsPsuEnabled { get; set; }

        /// <summary>The hardware found by Open(); empty before Open() and after Close().</summary>
        public IList<IHardware> Hardware => hardware.AsReadOnly();

        public void Open()
        {
            lock (registryLock)
            {
                hardware.Clear();
                hardware.AddRange(registered);
            }
        }

        public void Close()
        {
            hardware.Clear();
        }

        /// <summary>Calls visitor.VisitComputer(this).</summary>
        public void Accept(IVisitor visitor)
        {
            if (visitor == null) throw new ArgumentNullException(nameof(visitor));
            visitor.VisitComputer(this);
        }

        public void Traverse(IVisitor visitor)
        {
            foreach (IHardware item in hardware.ToArray()) item.Accept(visitor);
        }
    }

    /// <summary>
    /// A simple hardware item for tests and tries: a name, a type, sensors and sub-hardware.
    /// Update() reads nothing (there is no device) and counts its calls in <see cref="UpdateCount"/>.
    /// </summary>
    public class StandInHardware : IHardware
    {
        private readonly List<ISensor> sensors = new List<ISensor>();
        private readonly List<IHardware> subHardware = new List<IHardware>();

        public StandInHardware(string name, HardwareType hardwareType, params ISensor[] sensors)
        {
            Name = name;
            HardwareType = hardwareType;
            Identifier = "/" + hardwareType.ToString().ToLowerInvariant() + "/" + name;
            if (sensors != null) this.sensors.AddRange(sensors);
        }

        public HardwareType HardwareType { get; }
        public string Name { get; set; }
        public string Identifier { get; set; }
        public ISensor[] Sensors => sensors.ToArray();
        public IHardware[] SubHardware => subHardware.ToArray();

        /// <summary>How many times Update() has been called.</summary>
        public int UpdateCount { get; private set; }

        public StandInHardware AddSensor(ISensor sensor)
        {
            sensors.Add(sensor ?? throw new ArgumentNullException(nameof(sensor)));
            return this;
        }

        public StandInHardware AddSubHardware(IHardware item)
        {
            subHardware.Add(item ?? throw new ArgumentNullException(nameof(item)));
            return this;
        }

        public void Update()
        {
            UpdateCount++;
        }

        public void Accept(IVisitor visitor)
        {
            if (visitor == null) throw new ArgumentNullException(nameof(visitor));
            visitor.VisitHardware(this);
        }

        public void Traverse(IVisitor visitor)
        {
            foreach (IHardware item in SubHardware) item.Accept(visitor);
            foreach (ISensor sensor in Sensors) sensor.Accept(visitor);
        }
    }

    /// <summary>
    /// A simple sensor for tests and tries: a name, a type and a reading. Setting Value to a number
    /// widens Min and Max to include it; Min and Max can also be set directly.
    /// </summary>
    public class StandInSensor : ISensor
    {
        private float? value;

        public StandInSensor(string name, SensorType sensorType, float? value = null)
        {
            Name = name;
            SensorType = sensorType;
            Value = value;
        }

        public SensorType SensorType { get; }
        public string Name { get; set; }

        public float? Value
        {
            get => value;
            set
            {
                this.value = value;
                if (value.HasValue)
                {
                    if (!Min.HasValue || value.Value < Min.Value) Min = value;
                    if (!Max.HasValue || value.Value > Max.Value) Max = value;
                }
            }
        }

        public float? Min { get; set; }
        public float? Max { get; set; }
        public TimeSpan ValuesTimeWindow { get; set; }

        public void Accept(IVisitor visitor)
        {
            if (visitor == null) throw new ArgumentNullException(nameof(visitor));
            visitor.VisitSensor(this);
        }

        public void Traverse(IVisitor visitor)
        {
            // The stand-in's sensors have no parameters.
        }
    }
}
