/*
 * Reads hardware sensors through LibreHardwareMonitor. GetCPUp, Get and GetObject each build their
 * own Computer with CPU, memory, motherboard, controller, network and storage enabled, open it,
 * and refresh its readings with UpdateVisitor. GetObject flattens each sensor of every top-level
 * hardware item and of its direct sub-hardware into SensorData records, then closes the Computer.
 * Get serialises that list to indented JSON.
 */
using System.Collections.Generic;
using LibreHardwareMonitor.Hardware;
using Newtonsoft.Json;
using System.Windows;

using System.Runtime.CompilerServices;

namespace TorviMex.sb.SDK.Systems
{
    internal class SensorsInforamtion
    {
        public double GetCPUTemperature()
        {
          
            // new double() is 0.0, so the result is zero whatever the hardware reports.
            return(new double());
        }

        public int GetCPUTemp()
        {
            // new int() is 0, so this also gives zero.
            return(new int());
        }
        public Computer GetCPUp()
        {
            Computer computer = new Computer
            {
                IsCpuEnabled = true,
                IsMemoryEnabled = true,
                IsMotherboardEnabled = true,
                IsControllerEnabled = true,
                IsNetworkEnabled = true,
                IsStorageEnabled = true
            };
            // Otwieranie połączenia z komputerem
            computer.Open();

            // Odświeżenie danych sensorów
            computer.Accept(new UpdateVisitor());

            // Returned without Close, so the caller can refresh it again through Accept and is
            // responsible for closing it.
            return computer;
        }
        public string Get()
        {
            Computer computer = new Computer
            {
                IsCpuEnabled = true,
                IsMemoryEnabled = true,
                IsMotherboardEnabled = true,
                IsControllerEnabled = true,
                IsNetworkEnabled = true,
                IsStorageEnabled = true
            };
            // Otwieranie połączenia z komputerem
            computer.Open();

            // Odświeżenie danych sensorów
            computer.Accept(new UpdateVisitor());
            computer.Close();
            // The Computer above is closed before this line runs; GetObject opens and refreshes a
            // second, separate Computer, so the JSON reflects that second reading.
            return JsonConvert.SerializeObject(GetObject(), Formatting.Indented);
        }

        public List<SensorData> GetObject()
        {

            Computer computer = new Computer
            {
                IsCpuEnabled = true,
                IsMemoryEnabled = true,
                IsMotherboardEnabled = true,
                IsControllerEnabled = true,
                IsNetworkEnabled = true,
                IsStorageEnabled = true
            };
            // Otwieranie połączenia z komputerem
            computer.Open();

            // Odświeżenie danych sensorów
            computer.Accept(new UpdateVisitor());
            // Lista do przechowywania danych sensorów
            List<SensorData> sensorDataList = new List<SensorData>();

            // Visits top-level hardware first and then one level of sub-hardware; sensors of
            // sub-hardware nested deeper are not collected by these loops.
            foreach (var hardware in computer.Hardware)
            {
                
                foreach (var sensor in hardware.Sensors)
                {
                    // Nullable readings fall back to 0, so a sensor with no reading yet gives 0
                    // rather than null; for example Value null with Min 35.5 and Max 70 yields
                    // Value 0, Min 35.5, Max 70.
                    var sensorData = new SensorData
                    {
                        HardwareType = hardware.HardwareType.ToString(),
                        HardwareName = hardware.Name,
                        Identifier = sensor.Identifier.ToString(),
                        SensorType = sensor.SensorType.ToString(),
                        Name = sensor.Name,
                        Value = sensor.Value ?? 0,
                        Min = sensor.Min ?? 0,
                        Max = sensor.Max ?? 0,
                        ValuesTimeWindow = sensor.ValuesTimeWindow.ToString()
                    };

                    sensorDataList.Add(sensorData);
                }
                //  foreach subhardwareareas

                foreach (var subhardware in hardware.SubHardware)
                {

                    foreach (var sensor in subhardware.Sensors)
                    {
                        // Sub-hardware sensors take the parent's HardwareType and HardwareName, so
                        // only Identifier and Name set them apart from the parent's own sensors.
                        var sensorData = new SensorData
                        {
                            HardwareType = hardware.HardwareType.ToString(),
                            HardwareName = hardware.Name,
                            Identifier = sensor.Identifier.ToString(),
                            SensorType = sensor.SensorType.ToString(),
                            Name =  sensor.Name,
                            Value = sensor.Value ?? 0,
                            Min = sensor.Min ?? 0,
                            Max = sensor.Max ?? 0,
                            ValuesTimeWindow = sensor.ValuesTimeWindow.ToString()
                        };

                        sensorDataList.Add(sensorData);
                    }
                }
            }

            // Closes the hardware access opened above; the records collected hold strings and
            // floats, so they keep their values after Close.
            computer.Close();
            return sensorDataList;
        }




        /// <summary>
        /// Visitor that refreshes readings: VisitComputer passes itself to the computer's hardware
        /// through Traverse, and VisitHardware updates each item before recursing.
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
                // Recursion reaches sub-hardware at any depth, so nested items are updated even
                // where GetObject's loops do not read them.
                foreach (IHardware subHardware in hardware.SubHardware) subHardware.Accept(this);
            }
            /// <summary>
            /// Sensor values come from their hardware's Update call, so sensors and parameters need
            /// no work of their own.
            /// </summary>
            public void VisitSensor(ISensor sensor) { }
            public void VisitParameter(IParameter parameter) { }
        }

        /// <summary>
        /// Flat record of one sensor, with enum and identifier values stored as strings so that
        /// JSON output shows readable names.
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
