/*
 * Steps a touch controller through a fixed table of 27 integration settings by writing register
 * values into the connection's parameter set and pushing that set to the chip. LoadRegisters
 * copies the current values into the uint properties, and ApplyCurrentValues writes that copy
 * back. ApplyDefaults writes fixed CSA, reference and hopping-index values, while ApplySweepPoint
 * writes one table entry's AFE frequency, DAQ and CD settings. All three apply methods change
 * registers in the one Session's Parameters. Calling ApplyCurrentValues before LoadRegisters
 * writes zeros, since each property starts at 0.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using A;
using F;
using Measurements;
using System.ComponentModel;

namespace ActivePen.CorrectionEditor
{
    internal class FrequencySweep
    {
        /// <summary>
        /// Every register read and write, and every push to the chip, goes through this
        /// connection's Parameters and ChipProperty.
        /// </summary>
        public DeviceConnection Session { get; set; }

        /// <summary>
        /// HoppingSwitch through SystemRefMngt hold the register copy: LoadRegisters fills them and
        /// ApplyCurrentValues reads them, while ApplyDefaults and ApplySweepPoint never touch them.
        /// </summary>
        public uint HoppingSwitch { get; set; }

        public uint CsaCtrl0 { get; set; }

        public uint CsaCtrl1 { get; set; }

        /// <summary>
        /// Holds the raw value of whichever AFE register LoadRegisters read. With AFE_FREQ_100 it
        /// already holds the tenfold number, such as 800, and ApplyCurrentValues writes it back as
        /// "800" without scaling.
        /// </summary>
        public uint AfeFrequency { get; set; }

        public uint DaqConfig { get; set; }

        public uint CdConfig1 { get; set; }

        public uint HoppingIndex { get; set; }

        public uint SystemRefMngt { get; set; }

        /// <summary>
        /// Set to null in the constructor; the private setter means only this class can change it.
        /// </summary>
        public SweepOptions CurrentRequest { get; private set; }

        /// <summary>
        /// Public list filled by the constructor and read by position, so SweepPoints[0] is the 1.0
        /// entry and SweepPoints[26] is the 14.0 entry.
        /// </summary>
        public List<IntegrationSettings> SweepPoints = new List<IntegrationSettings>();

        /// <summary>
        /// Starts empty; an IndexedPoint lets an entry carry its table position, such as index 7
        /// for the 4.6 point.
        /// </summary>
        public List<IndexedPoint> IndexedPoints = new List<IndexedPoint>();

        /// <summary>
        /// Stores the connection and builds the table but reads no register, so the snapshot
        /// properties stay 0 until LoadRegisters runs.
        /// </summary>
        public FrequencySweep(DeviceConnection connection, string name)
        {
            this.Session = connection;
            this.InitializeSweepPoints();
            this.CurrentRequest = null;
        }

        private void InitializeSweepPoints()
        {
            this.BuildSweepTable();
        }

        /// <summary>
        /// Builds 27 points in ascending IntegrationTime order, 1.0 to 14.0; a point's index in the
        /// list is its position in this order. Each entry sets all four fields, so nothing carries
        /// over from the previous entry when item is reused.
        /// </summary>
        private void BuildSweepTable()
        {
            IntegrationSettings item = default(IntegrationSettings);
            item.IntegrationTime = 1.0;
            item.AfeFrequency = 80;
            item.DaqConfig = 3191;
            // Only this first point uses CdConfig1 = 100; every later point uses 96.
            item.CdConfig1 = 100;
            this.SweepPoints.Add(item);
            item.IntegrationTime = 1.5;
            item.AfeFrequency = 80;
            item.DaqConfig = 3191;
            item.CdConfig1 = 96;
            this.SweepPoints.Add(item);
            item.IntegrationTime = 2.0;
            item.AfeFrequency = 80;
            item.DaqConfig = 3127;
            item.CdConfig1 = 96;
            this.SweepPoints.Add(item);
            item.IntegrationTime = 2.5;
            item.AfeFrequency = 80;
            item.DaqConfig = 2343;
            item.CdConfig1 = 96;
            this.SweepPoints.Add(item);
            item.IntegrationTime = 3.0;
            item.AfeFrequency = 70;
            item.DaqConfig = 2087;
            item.CdConfig1 = 96;
            this.SweepPoints.Add(item);
            item.IntegrationTime = 3.5;
            item.AfeFrequency = 60;
            item.DaqConfig = 2087;
            item.CdConfig1 = 96;
            this.SweepPoints.Add(item);
            item.IntegrationTime = 4.0;
            item.AfeFrequency = 50;
            item.DaqConfig = 2103;
            item.CdConfig1 = 96;
            this.SweepPoints.Add(item);
            item.IntegrationTime = 4.6;
            item.AfeFrequency = 50;
            item.DaqConfig = 1575;
            item.CdConfig1 = 96;
            this.SweepPoints.Add(item);
            item.IntegrationTime = 5.0;
            item.AfeFrequency = 40;
            item.DaqConfig = 2343;
            item.CdConfig1 = 96;
            this.SweepPoints.Add(item);
            item.IntegrationTime = 5.5;
            item.AfeFrequency = 40;
            item.DaqConfig = 1831;
            item.CdConfig1 = 96;
            this.SweepPoints.Add(item);
            item.IntegrationTime = 6.0;
            item.AfeFrequency = 40;
            item.DaqConfig = 1559;
            item.CdConfig1 = 96;
            this.SweepPoints.Add(item);
            item.IntegrationTime = 6.5;
            item.AfeFrequency = 40;
            item.DaqConfig = 1047;
            item.CdConfig1 = 96;
            this.SweepPoints.Add(item);
            item.IntegrationTime = 7.0;
            item.AfeFrequency = 30;
            item.DaqConfig = 2087;
            item.CdConfig1 = 96;
            this.SweepPoints.Add(item);
            item.IntegrationTime = 7.667;
            item.AfeFrequency = 30;
            item.DaqConfig = 1575;
            item.CdConfig1 = 96;
            this.SweepPoints.Add(item);
            item.IntegrationTime = 8.0;
            item.AfeFrequency = 30;
            item.DaqConfig = 1559;
            item.CdConfig1 = 96;
            this.SweepPoints.Add(item);
            item.IntegrationTime = 8.667;
            item.AfeFrequency = 30;
            item.DaqConfig = 1047;
            item.CdConfig1 = 96;
            this.SweepPoints.Add(item);
            item.IntegrationTime = 9.0;
            item.AfeFrequency = 30;
            item.DaqConfig = 791;
            item.CdConfig1 = 96;
            this.SweepPoints.Add(item);
            item.IntegrationTime = 9.5;
            item.AfeFrequency = 20;
            item.DaqConfig = 2359;
            item.CdConfig1 = 96;
            this.SweepPoints.Add(item);
            item.IntegrationTime = 10.0;
            item.AfeFrequency = 20;
            item.DaqConfig = 2343;
            item.CdConfig1 = 96;
            this.SweepPoints.Add(item);
            item.IntegrationTime = 10.5;
            item.AfeFrequency = 20;
            item.DaqConfig = 2087;
            item.CdConfig1 = 96;
            this.SweepPoints.Add(item);
            item.IntegrationTime = 11.0;
            item.AfeFrequency = 20;
            item.DaqConfig = 1831;
            item.CdConfig1 = 96;
            this.SweepPoints.Add(item);
            item.IntegrationTime = 11.5;
            item.AfeFrequency = 20;
            item.DaqConfig = 1575;
            item.CdConfig1 = 96;
            this.SweepPoints.Add(item);
            item.IntegrationTime = 12.0;
            item.AfeFrequency = 20;
            item.DaqConfig = 1319;
            item.CdConfig1 = 96;
            this.SweepPoints.Add(item);
            item.IntegrationTime = 12.5;
            item.AfeFrequency = 20;
            item.DaqConfig = 1303;
            item.CdConfig1 = 96;
            this.SweepPoints.Add(item);
            item.IntegrationTime = 13.0;
            item.AfeFrequency = 20;
            item.DaqConfig = 807;
            item.CdConfig1 = 96;
            this.SweepPoints.Add(item);
            item.IntegrationTime = 13.5;
            item.AfeFrequency = 20;
            item.DaqConfig = 551;
            item.CdConfig1 = 96;
            this.SweepPoints.Add(item);
            item.IntegrationTime = 14.0;
            item.AfeFrequency = 20;
            item.DaqConfig = 535;
            item.CdConfig1 = 96;
            this.SweepPoints.Add(item);
        }

        public void AttachWorker(ref BackgroundWorker worker)
        {
        }

        /// <summary>
        /// Reads eight fields into the properties through GetRegister(...) as RegisterField. If a
        /// lookup returns null or another type, the cast gives null and GetValue throws
        /// NullReferenceException, and the properties read before that point stay updated.
        /// </summary>
        public void LoadRegisters()
        {
            this.HoppingSwitch = (this.Session.Parameters.GetRegister("FHopping", "FHopping", "Switch", false) as RegisterField).GetValue();
            this.CsaCtrl0 = (this.Session.Parameters.GetRegister("Touch Sensor", "TS", "TCON_CSA_CTRL0", false) as RegisterField).GetValue();
            this.CsaCtrl1 = (this.Session.Parameters.GetRegister("Touch Sensor", "TS", "TCON_CSA_CTRL1", false) as RegisterField).GetValue();
            this.SystemRefMngt = (this.Session.Parameters.GetRegister("Touch Sensor", "TS", "SYSTEM_REF_MNGT", false) as RegisterField).GetValue();
            // HasAfeFreq100() chooses between AFE_FREQ_100 and AFE_FREQ_10. The apply methods use
            // the same test, so a value read here goes back to the same register.
            if (this.Session.Parameters.HasAfeFreq100())
            {
                this.AfeFrequency = (this.Session.Parameters.GetRegister("Controller", "AFE", "AFE_FREQ_100", false) as RegisterField).GetValue();
            }
            else
            {
                this.AfeFrequency = (this.Session.Parameters.GetRegister("Controller", "AFE", "AFE_FREQ_10", false) as RegisterField).GetValue();
            }
            this.DaqConfig = (this.Session.Parameters.GetRegister("Touch Sensor", "TS", "TCON_DAQ_CONFIG", false) as RegisterField).GetValue();
            this.CdConfig1 = (this.Session.Parameters.GetRegister("Touch Sensor", "TS", "TCON_CD_CONFIG1", false) as RegisterField).GetValue();
            this.HoppingIndex = (this.Session.Parameters.GetRegister("FHopping", "FHopping", "force hopping index", false) as RegisterField).GetValue();
        }

        /// <summary>
        /// Writes fixed values to four fields and pushes the image. The Switch, AFE, DAQ and CD
        /// fields are not set here.
        /// </summary>
        public void ApplyDefaults()
        {
            try
            {
                bool changed;
                // These literals carry a "0x" prefix, and the hopping index below is given as a
                // decimal "0".
                this.Session.Parameters.SetRegister("Touch Sensor", "TS", "TCON_CSA_CTRL0", "0x1F10", out changed);
                this.Session.Parameters.SetRegister("Touch Sensor", "TS", "TCON_CSA_CTRL1", "0x3F08", out changed);
                this.Session.Parameters.SetRegister("Touch Sensor", "TS", "SYSTEM_REF_MNGT", "0x1A87", out changed);
                this.Session.Parameters.SetRegister("FHopping", "FHopping", "force hopping index", "0", out changed);
                // Same order in all three apply methods: set every field, then take GetImage(),
                // pass it to ChipProperty.WriteParametersToRam(), call Reconfigure(), and block the
                // caller for 25 ms.
                byte[] image = this.Session.Parameters.GetImage();
                this.Session.ChipProperty.WriteParametersToRam(image);
                this.Session.ChipProperty.Reconfigure();
                Thread.Sleep(25);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Writes back all eight snapshot properties in the order LoadRegisters read them,
        /// including Switch, which neither ApplyDefaults nor ApplySweepPoint sets.
        /// </summary>
        public void ApplyCurrentValues()
        {
            try
            {
                bool changed;
                // Hex without a prefix: 0x1F10 is written as "1f10", lowercase and without the
                // "0x" the defaults use.
                this.Session.Parameters.SetRegister("FHopping", "FHopping", "Switch", Convert.ToString(this.HoppingSwitch, 16), out changed);
                this.Session.Parameters.SetRegister("Touch Sensor", "TS", "TCON_CSA_CTRL0", Convert.ToString(this.CsaCtrl0, 16), out changed);
                this.Session.Parameters.SetRegister("Touch Sensor", "TS", "TCON_CSA_CTRL1", Convert.ToString(this.CsaCtrl1, 16), out changed);
                this.Session.Parameters.SetRegister("Touch Sensor", "TS", "SYSTEM_REF_MNGT", Convert.ToString(this.SystemRefMngt, 16), out changed);
                if (this.Session.Parameters.HasAfeFreq100())
                {
                    // AfeFrequency goes out in decimal and unscaled, unlike in ApplySweepPoint,
                    // because it already holds the register's own value.
                    this.Session.Parameters.SetRegister("Controller", "AFE", "AFE_FREQ_100", this.AfeFrequency.ToString(), out changed);
                }
                else
                {
                    this.Session.Parameters.SetRegister("Controller", "AFE", "AFE_FREQ_10", this.AfeFrequency.ToString(), out changed);
                }
                this.Session.Parameters.SetRegister("Touch Sensor", "TS", "TCON_DAQ_CONFIG", Convert.ToString(this.DaqConfig, 16), out changed);
                this.Session.Parameters.SetRegister("Touch Sensor", "TS", "TCON_CD_CONFIG1", Convert.ToString(this.CdConfig1, 16), out changed);
                // The hopping index goes out in decimal: 10 is written as "10", whereas the hex
                // writes above would give "a".
                this.Session.Parameters.SetRegister("FHopping", "FHopping", "force hopping index", this.HoppingIndex.ToString(), out changed);
                byte[] image = this.Session.Parameters.GetImage();
                this.Session.ChipProperty.WriteParametersToRam(image);
                this.Session.ChipProperty.Reconfigure();
                Thread.Sleep(25);
            }
            catch
            {
                // Rethrows unchanged. Fields set before the failing step are not rolled back here,
                // and the push and the 25 ms wait are skipped.
                throw;
            }
        }

        /// <summary>
        /// Writes only one table entry's AFE frequency, DAQ and CD fields. The CSA, reference,
        /// hopping switch and hopping index fields are not set here.
        /// </summary>
        public void ApplySweepPoint(IntegrationSettings point)
        {
            try
            {
                bool changed;
                if (this.Session.Parameters.HasAfeFreq100())
                {
                    // The 100 register takes ten times AfeFrequency: AfeFrequency 80 is written as
                    // "800", while the 10 register below gets "80".
                    this.Session.Parameters.SetRegister("Controller", "AFE", "AFE_FREQ_100", (point.AfeFrequency * 10).ToString(), out changed);
                }
                else
                {
                    // For the 14.0 entry this writes "20"; under AFE_FREQ_100 the same entry
                    // writes "200".
                    this.Session.Parameters.SetRegister("Controller", "AFE", "AFE_FREQ_10", point.AfeFrequency.ToString(), out changed);
                }
                // Hex without a prefix: DaqConfig = 3191 is written as "c77", and CdConfig1 = 96
                // is written as "60".
                this.Session.Parameters.SetRegister("Touch Sensor", "TS", "TCON_DAQ_CONFIG", Convert.ToString(point.DaqConfig, 16), out changed);
                // For the 14.0 entry the two hex writes are "217" for DaqConfig 535 and "60" for
                // CdConfig1 96.
                this.Session.Parameters.SetRegister("Touch Sensor", "TS", "TCON_CD_CONFIG1", Convert.ToString(point.CdConfig1, 16), out changed);
                byte[] image = this.Session.Parameters.GetImage();
                this.Session.ChipProperty.WriteParametersToRam(image);
                this.Session.ChipProperty.Reconfigure();
                Thread.Sleep(25);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Pairs a SweepPoints position with its settings; both values are fixed at construction.
        /// </summary>
        public class IndexedPoint
        {
            public int Index { get; private set; }

            public IntegrationSettings Point { get; private set; }

            public IndexedPoint(int index, IntegrationSettings point)
            {
                this.Index = index;
                this.Point = point;
            }
        }

        /// <summary>
        /// Holds three values fixed at construction; in this class it serves only as the type of
        /// CurrentRequest.
        /// </summary>
        public class SweepOptions
        {
            public bool Enabled { get; private set; }

            public string Label { get; private set; }

            public bool Repeat { get; private set; }

            public SweepOptions(bool enabled, string label, bool repeat)
            {
                this.Enabled = enabled;
                this.Label = label;
                this.Repeat = repeat;
            }
        }
    }
}
