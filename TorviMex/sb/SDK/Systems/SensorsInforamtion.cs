/*
 * Reads hardware sensors through LibreHardwareMonitor. A shared Computer, opened in the
 * constructor, backs the full sensor dump. The dump refreshes each hardware item and its
 * sub-hardware and flattens every sensor into a SensorData record, returned as a list or as
 * indented JSON. The CPU temperature readers and GetCPUp instead build, open, refresh and close
 * their own Computer on each call, leaving the shared one untouched. UpdateVisitor does the
 * refresh by walking all hardware and sub-hardware and calling Update on each.
 */
using System;
using System.Collections.Generic;
using System.Management; // For Windows Management Instrumentation
using LibreHardwareMonitor.Hardware;
using Newtonsoft.Json;
using HardwareType = LibreHardwareMonitor.Hardware.HardwareType;
using IHardware = LibreHardwareMonitor.Hardware.IHardware;
using ISensor = LibreHardwareMonitor.Hardware.ISensor;
using SensorType = LibreHardwareMonitor.Hardware.SensorType;

namespace TorviMex.sb.SDK.Systems
{
    class SensorsInforamtion
    {
        /// <summary>
        /// Opened once by the constructor and then read by each GetSensorData call. The per-call
        /// methods declare their own local computer, which hides this field inside them.
        /// </summary>
        private Computer computer = new Computer
        {
            IsCpuEnabled = true,
            IsGpuEnabled = true,
            IsMemoryEnabled = true,
            IsMotherboardEnabled = true,
            IsControllerEnabled = true,
            IsNetworkEnabled = true,
            IsStorageEnabled = true,
            IsBatteryEnabled = true,
            IsPsuEnabled = true
        };
        public SensorsInforamtion()
        {
            computer.Open();

        }
        public double GetCPUTemperature()
        {
            // This local shadows the field, so the method opens and closes its own instance and
            // never touches the shared one. It is declared outside the try so the catch can close
            // it.
            Computer computer = null;
            try{
                computer = new Computer
                {
                    IsCpuEnabled = true,
                    IsGpuEnabled = true,
                    IsMemoryEnabled = true,
                    IsMotherboardEnabled = true,
                    IsControllerEnabled = true,
                    IsNetworkEnabled = true,
                    IsStorageEnabled = true,
                    IsBatteryEnabled = true,
                    IsPsuEnabled = true
                };
                computer.Open();
                computer.Accept(new UpdateVisitor());

                // A machine with no CPU temperature sensor returns this 1, while any exception
                // returns -1.
                var temp = 1;
                foreach (var hardware in computer.Hardware)
                {
                    if(hardware.HardwareType == HardwareType.Cpu)
                    {
                        hardware.Update();
                        foreach (var sensor in hardware.Sensors)
                        {
                           if(sensor.SensorType == SensorType.Temperature)
                            {
                                // Each temperature sensor overwrites the previous one, so the last
                                // one listed wins. The cast truncates, so 47.8 becomes 47. A
                                // sensor with no reading throws here, and the method then closes
                                // the computer and returns -1.
                                temp = (int)sensor.Value.Value;
                            }

                        }
                    }
                }
                foreach (var hardware in computer.Hardware)
                {
                    if (hardware.HardwareType == HardwareType.Cpu)
                    {
                        hardware.Update();
                    }
                    else if (hardware.HardwareType == HardwareType.GpuNvidia || hardware.HardwareType == HardwareType.GpuIntel)
                    {
                        hardware.Update();
                    }
                }
                computer.Close();
                return temp;
            }
            catch (Exception ex)
            {
                computer?.Close();
                return -1;
            }
            
        }
        /// <summary>
        /// Takes the same reading as GetCPUTemperature, with the same 1 and -1 results, but is
        /// typed as Int32 and skips the extra refresh pass after the reading.
        /// </summary>
        public Int32 GetCPUTemp()
        {
            Computer computer = null;
            try
            {
                computer = new Computer
                {
                    IsCpuEnabled = true,
                    IsGpuEnabled = true,
                    IsMemoryEnabled = true,
                    IsMotherboardEnabled = true,
                    IsControllerEnabled = true,
                    IsNetworkEnabled = true,
                    IsStorageEnabled = true,
                    IsBatteryEnabled = true,
                    IsPsuEnabled = true
                };
                computer.Open();
                computer.Accept(new UpdateVisitor());

                var temp = 1;
                foreach (var hardware in computer.Hardware)
                {
                    if (hardware.HardwareType == HardwareType.Cpu)
                    {
                        hardware.Update();
                        foreach (var sensor in hardware.Sensors)
                        {
                            if (sensor.SensorType == SensorType.Temperature)
                            {
                                temp = (int)sensor.Value.Value;
                            }

                        }
                    }
                }
                computer.Close();
                return temp;
            }
            catch (Exception ex)
            {
                computer?.Close();
                return -1;
            }

        }
        /// <summary>
        /// Builds a fresh Computer, refreshes every hardware item once through UpdateVisitor, and
        /// closes it before handing it back. There is no error handling, so a failure in Open or in
        /// the refresh reaches the caller.
        /// </summary>
        public Computer GetCPUp()
        {
            Computer computer = new Computer
            {
                IsCpuEnabled = true,
                IsGpuEnabled = true,
                IsMemoryEnabled = true,
                IsMotherboardEnabled = true,
                IsControllerEnabled = true,
                IsNetworkEnabled = true,
                IsStorageEnabled = true,
                IsBatteryEnabled = true,
                IsPsuEnabled = true
            };
            computer.Open();
            computer.Accept(new UpdateVisitor());

            computer.Close();

            return computer;
        }
        /// <summary>
        /// Serializes the same list GetObject returns, indented, as one JSON object per sensor
        /// keyed by the SensorData property names.
        /// </summary>
        public String Get()
        {
            return JsonConvert.SerializeObject(GetSensorData(), Formatting.Indented);
        }
        public List<SensorData> GetObject()
        {
            return GetSensorData();
        }
        /// <summary>
        /// Relies on the constructor's Open of the shared computer. Each top-level hardware item is
        /// updated before its sensors are read, so the values are current. A missing Value, Min or
        /// Max becomes 0, so a sensor with no reading looks the same as one reading zero.
        /// </summary>
        private List<SensorData> GetSensorData()
        {
            List<SensorData> items = new List<SensorData>();
            foreach (IHardware item in computer.Hardware)
            {
                item.Update();
                foreach (ISensor sensor in item.Sensors)
                {
                    SensorData data = new SensorData
                    {
                        SensorType = sensor.SensorType.ToString(),
                        HardwareType = item.HardwareType.ToString(),
                        Identifier = item.Identifier.ToString(),
                        HardwareName = item.Name.ToString(),
                        Name = sensor.Name,
                        Value = sensor.Value ?? 0f,
                        Min = sensor.Min ?? 0f,
                        Max = sensor.Max ?? 0f,
                        ValuesTimeWindow = sensor.ValuesTimeWindow.ToString()
                    };
                    items.Add(data);
                }
                // Only one level of sub-hardware is read. Its sensors are labelled with the
                // parent's type, identifier and name rather than their own, and they carry only
                // the value: Min and Max stay 0 and ValuesTimeWindow stays null.
                foreach (IHardware subHardware in item.SubHardware)
                {
                    subHardware.Update();
                    foreach (ISensor subSensor in subHardware.Sensors)
                    {
                        SensorData subSensorData = new SensorData
                        {
                            SensorType = subSensor.SensorType.ToString(),
                            HardwareType = item.HardwareType.ToString(),
                            Identifier = item.Identifier.ToString(),
                            HardwareName = item.Name.ToString(),
                            Name = subSensor.Name,
                            Value = subSensor.Value ?? 0f
                        };
                        items.Add(subSensorData);
                    }
                }
            }

            return items;
        }
        /// <summary>
        /// Passed to Computer.Accept. VisitComputer makes the computer call Accept on each hardware
        /// item, which lands in VisitHardware; that method updates the item and recurses into
        /// sub-hardware at every depth. Sensors and parameters need no work, so those visits are
        /// empty.
        /// </summary>
        public class UpdateVisitor : IVisitor
        {
            public void VisitComputer(IComputer computer)
            {
                computer.Traverse(this);
            }
            public void VisitHardware(IHardware hardware)
            {
                hardware.Update();
                foreach (IHardware subHardware in hardware.SubHardware) subHardware.Accept(this);
            }
            public void VisitSensor(ISensor sensor) { }
            public void VisitParameter(IParameter parameter) { }
        }
        /// <summary>
        /// Flat record of one sensor reading, with names and types kept as strings so it serializes
        /// directly.
        /// </summary>
        public class SensorData
        {
            public string SensorType { get; set; }
            public string HardwareType { get; set; }
            public string Identifier { get; set; }
            public string HardwareName { get; set; }
            public string Name { get; set; }
            public float Value { get; set; }
            public float Min { get; set; }
            public float Max { get; set; }
            public string ValuesTimeWindow { get; set; }
        }
    }
}
