/*
 * Reads hardware sensors through LibreHardwareMonitor. The two CPU temperature methods open a
 * CPU-only Computer, return the first temperature sensor whose name contains "CPU", and fall back
 * to 0. Get updates every hardware group into a text dump; unless that text contains the driver
 * string it checks for, it returns the JSON list that GetObject collects from CPU, GPU and memory
 * sensors. Each method opens and closes its own Computer, except GetCPUp, which hands an open one
 * to the caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LibreHardwareMonitor.Hardware;
using System.Runtime.CompilerServices;
using CefSharp.DevTools.WebAudio;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using TorviMex.SBWindow;
namespace TorviMex.sb.SDK.Systems;

class SensorsInforamtion
{
    public double GetCPUTemperature()
    {
        Computer computer = new Computer()
        {
            IsCpuEnabled = true
        };

        // Open must run before Hardware is enumerated; it loads the groups enabled above.
        computer.Open();

        foreach (var hardware in computer.Hardware)
        {
            if (hardware.HardwareType == HardwareType.Cpu)
            {
                // Update refreshes the readings. Without it, Value can be null or stale.
                hardware.Update();

                foreach (var sensor in hardware.Sensors)
                {
                    // Only top-level CPU hardware is searched, not its SubHardware. The match is
                    // case-sensitive and the first hit wins; for example, "CPU Package" matches
                    // but "Core #1" does not.
                    if (sensor.SensorType == SensorType.Temperature && sensor.Name.Contains("CPU"))
                    {
                        computer.Close();
                        return Convert.ToDouble(sensor.Value);
                    }
                }
            }
        }

        computer.Close();

        return 0.0;
    }

    public int GetCPUTemp()
    {
        Computer computer = new Computer()
        {
            IsCpuEnabled = true
        };

        computer.Open();

        foreach (var hardware in computer.Hardware)
        {
            if (hardware.HardwareType == HardwareType.Cpu)
            {
                hardware.Update();

                foreach (var sensor in hardware.Sensors)
                {
                    if (sensor.SensorType == SensorType.Temperature && sensor.Name.Contains("CPU"))
                    {
                        computer.Close();
                        // Convert.ToInt32 rounds to the nearest whole number with ties to even:
                        // 45.5 becomes 46, 44.5 becomes 44, and null becomes 0.
                        return Convert.ToInt32(sensor.Value);
                    }
                }
            }
        }

        computer.Close();

        return 0;
    }

    /// <summary>
    /// Returns the Computer still open, without updating it. The caller owns it, must call Update
    /// before reading, and must call Close afterwards.
    /// </summary>
    public Computer GetCPUp()
    {
        Computer computer = new Computer()
        {
            IsCpuEnabled = true
        };

        computer.Open();

        return computer;

    }

    public string Get()
    {
        // The visitor refreshes every hardware item and its sub-items, so the dump below shows
        // current values.
        UpdateVisitor updateVisitor = new UpdateVisitor();
        Computer computer = new Computer
        {
            IsCpuEnabled = true,
            IsMotherboardEnabled = true,
            IsBatteryEnabled = true,
            IsControllerEnabled = true,
            IsGpuEnabled = true,
            IsMemoryEnabled = true,
            IsNetworkEnabled = true,
            IsStorageEnabled = true,
        };
        computer.Open();
        // Accept enters VisitComputer, which traverses all hardware through VisitHardware.
        computer.Accept(updateVisitor);

        StringBuilder sb = new StringBuilder();

        foreach (IHardware hardware in computer.Hardware)
        {
            sb.AppendLine($"Hardware: {hardware.Name} ({hardware.HardwareType})");
            foreach (ISensor sensor in hardware.Sensors)
            {
                sb.AppendLine($"Sensor: {sensor.Name} ({sensor.SensorType}) - Value: {sensor.Value}");
            }
        }

        computer.Close();
        var data = "";

        // Searches the whole text dump for the quoted driver identifier. On a match, the result is
        // "#x1", a newline and a message instead of JSON, so callers must check that prefix before
        // parsing.
        if (sb.ToString().Contains("\'Win32.LibreHardwareMonitor.PawnIo.KernelDriver\'"))
        {
            data = "Please disable Memory Integrity in Windows Security.";

            return "#x1\n" + data;
        }
        else
        {
            // The text dump is used only for the check above. The JSON comes from a second
            // Computer that is limited to CPU, GPU and memory.
            SensorsInforamtion infomartion = new SensorsInforamtion();

            var sensorDataList = infomartion.GetObject();
            return JsonConvert.SerializeObject(sensorDataList);
        }
    }

    public List<SensorData> GetObject()
    {
        Computer computer = new Computer
        {
            IsCpuEnabled = true,
            IsGpuEnabled = true,
            IsMemoryEnabled = true,
        };
        computer.Open();

        var sensorDataList = new List<SensorData>();

        // Local recursive helper that adds to the list passed in, so readings from every level end
        // up in one flat list.
        void IterateHardware(IHardware hardware, List<SensorData> sensorDataList)
        {
            // Update each sensor once
            hardware.Update();

            // Iterate through sensors and collect data
            foreach (var sensor in hardware.Sensors)
            {
                // Missing readings become 0, so a 0 can mean either no value or a real zero.
                // ValuesTimeWindow is the window length in seconds as text, such as "0".
                var data = new SensorData
                {
                    HardwareType = hardware.HardwareType.ToString(),
                    HardwareName = hardware.Name,
                    SensorType = sensor.SensorType.ToString(),
                    Identifier = sensor.Identifier.ToString(),
                    Name = sensor.Name,
                    Value = sensor.Value ?? 0,
                    Min = sensor.Min ?? 0,
                    Max = sensor.Max ?? 0,
                    ValuesTimeWindow = sensor.ValuesTimeWindow.TotalSeconds.ToString()
                };
                sensorDataList.Add(data);
            }

            // Recursively iterate through sub-hardware
            foreach (var subHardware in hardware.SubHardware)
            {
                // Recursion reaches nested sub-hardware, updating each item before reading its
                // sensors.
                IterateHardware(subHardware, sensorDataList);
            }
        }

        // Iterate through the computer hardware
        foreach (var hardware in computer.Hardware)
        {
            IterateHardware(hardware, sensorDataList);
        }

        computer.Close();

        return sensorDataList;
    }

    /// <summary>
    /// Visitor that refreshes hardware recursively and writes each visited item to the console.
    /// </summary>
    public class UpdateVisitor : IVisitor
    {

        public void VisitComputer(IComputer computer)
        {
            // Traverse calls Accept on each top-level hardware item, which leads to VisitHardware.
            computer.Traverse(this);
            Console.WriteLine(computer);
        }

        public void VisitHardware(IHardware hardware)
        {
            // The parent is updated before its children.
            hardware.Update();
            foreach (IHardware subHardware in hardware.SubHardware)
                subHardware.Accept(this);
            Console.WriteLine(hardware);
        }

        /// <summary>
        /// Sensors need no work here, because updating their hardware refreshes them.
        /// </summary>
        public void VisitSensor(ISensor sensor)
        {

        }

        public void VisitParameter(IParameter parameter) { }
    }

    /// <summary>
    /// Flat record for one sensor reading, as serialized by Get. Value, Min and Max hold 0 when
    /// unread.
    /// </summary>
    public class SensorData
    {
        public string? SensorType { get; set; }
        public string? HardwareType { get; set; }
        public string? Identifier { get; set; }
        public string? HardwareName { get; set; }
        public string? Name { get; set; }
        public float Value { get; set; }
        public float Min { get; set; }
        public float Max { get; set; }
        public string? ValuesTimeWindow { get; set; }
    }
}
