/*
 * Reads an XBee radio's settings over the serial link held by CommOpCore, shows them in a
 * PropertyGrid, writes them back to the device, and records the device in the configuration's
 * ZigBee database. Serial data arrives through the DataReceived subscription made at load and
 * removed at close, and is passed to the reader and writer objects held in fields. Readers raise
 * OnStatusChange with a new XBee object, which replaces mXBee and is pushed to the grid on the UI
 * thread. Read, Update and Write To Memory each stop existing helpers before building a new AT or
 * API helper, chosen by the API Mode checkbox.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZigBeeOp.ZigBee;
using ZigBeeOp.Data;
using ZigBeeOp.Controls;

namespace ZigBeeOp.PlugIns
{
    public class frmXBeeDeviceProperty : Form
    {
        /// <summary>
        /// Static, so the API Mode choice carries over to later instances of this dialog in the
        /// same process: Load restores it into the checkbox, and every checkbox change stores it
        /// back.
        /// </summary>
        private static bool cIsAPIMode = false;

        private CommOpCore mCore = null;
        private PropertyReaderAT mReadPropAT = null;
        private PropertyWriterAT mWritePropAT = null;
        private PropertyReaderAPI mReadPropAPI = null;
        private PropertyWriterAPI mWritePropAPI = null;

        /// <summary>
        /// The device settings shown in the grid. Reads replace it, the grid and btnSetDest_Click
        /// edit it in place, and the writers are built from it.
        /// </summary>
        private XBee mXBee = new XBee();
        /// <summary>
        /// Cleared at the start of each read and copied to a byte array by GetXBeeInfo.
        /// </summary>
        private ArrayList mDataBuffer = new ArrayList();
        private Configuration mConfig = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.PropertyGrid propertyGrid1;
        private System.Windows.Forms.Button btnWriteMemory;
        private System.Windows.Forms.CheckBox chkAPI;
        private System.Windows.Forms.Button btnAddToDB;
        private System.Windows.Forms.Button btnSetDest;

        public frmXBeeDeviceProperty(CommOpCore core, Configuration _config)
        {
            InitializeComponent();
            mCore = core;
            mConfig = _config;
        }

        private void frmXBeeDeviceProperty_Load(object sender, EventArgs e)
        {
            // FormClosed removes this handler. Without that, the core would keep calling into a
            // closed form.
            mCore.DataReceived += new DataReceivedEventHandler(OnCommDataReceived);
            chkAPI.Checked = cIsAPIMode;
        }

        private void OnZigBeeStatusUpdate(object sender, XBeeUpdateArgs e)
        {
            // The event may arrive off the UI thread, so the grid is updated through SafeSetXBee
            // rather than directly.
            mXBee = e.XBee;
            SafeSetXBee();
        }

        private void InitXBeeObj()
        {
            if (mCore == null)
            {
                return;
            }

            if (mCore.IsClosed)
            {
                System.Windows.Forms.MessageBox.Show("Please Open Serial Port!");
                return;
            }
            
            // Stop does not clear the fields, so stopped helpers still receive data in
            // OnCommDataReceived until a new object replaces them.
            Stop();

            mDataBuffer.Clear();

            // The unchecked box means AT mode; the API reader is built only when it is checked.
            if (!chkAPI.Checked)
            {
                mReadPropAT = new PropertyReaderAT(mCore);
                mReadPropAT.OnStatusChange +=new EventHandler<XBeeUpdateArgs>(OnZigBeeStatusUpdate);
                mReadPropAT.Start();
                return;
            }

            //APIMode
            mReadPropAPI = new PropertyReaderAPI(mCore);
            mReadPropAPI.OnStatusChange += new EventHandler<XBeeUpdateArgs>(OnZigBeeStatusUpdate);
            mReadPropAPI.Start();
        }

        /// <summary>
        /// Forwards every received chunk to the AT reader, the AT writer and the API reader, for
        /// whichever of those fields is set.
        /// </summary>
        public void OnCommDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (mReadPropAT != null)
            {
                mReadPropAT.OnDataReceived(e.Data);
            }

            if (mWritePropAT != null)
            {
                mWritePropAT.OnDataReceived(e.Data);
            }

            if (mReadPropAPI != null)
            {
                mReadPropAPI.OnDataReceived(e.Data);
            }
        }

        private void Stop()
        {
            if (mWritePropAPI != null)
            {
                mWritePropAPI.Stop();
            }

            if (mWritePropAT != null)
            {
                mWritePropAT.Stop();
            }

            if (mReadPropAPI != null)
            {
                mReadPropAPI.Stop();
            }

            if (mReadPropAT != null)
            {
                mReadPropAT.Stop();
            }
        }

        private void frmXBeeDeviceProperty_FormClosed(object sender, FormClosedEventArgs e)
        {
            Stop();
            // Removal works with a new delegate because delegates compare equal when target and
            // method match.
            mCore.DataReceived -= new DataReceivedEventHandler(OnCommDataReceived);
        }

        private bool GetXBeeInfo()
        {
            byte[] data = new byte[mDataBuffer.Count];
            // ToArray(typeof(byte)) throws InvalidCastException if any buffered element is not a
            // boxed byte.
            Array.Copy(mDataBuffer.ToArray(typeof(byte)), data, mDataBuffer.Count);
            return mXBee.ParseQueryResultAT(data);
        }

        private delegate void _SafeSetXBee();
        private void SafeSetXBee()
        {
            if (this.propertyGrid1.InvokeRequired)
            {
                _SafeSetXBee cb = new _SafeSetXBee(SafeSetXBee);
                // Queues this same method on the form's thread, where InvokeRequired is false and
                // the else branch runs.
                this.BeginInvoke(cb);
            }
            else
            {
                this.propertyGrid1.SelectedObject = mXBee;
            }
        }


        private void btnWrite_Click(object sender, EventArgs e)
        {
            if (mCore == null)
            {
                return;
            }

            if (mCore.IsClosed)
            {
                System.Windows.Forms.MessageBox.Show("Please Open Serial Port!");
                return;
            }

            Stop();

            if (chkAPI.Checked)
            {
                // Update and Write To Memory differ only in the boolean passed to the writer
                // constructor: false here, true in btnWriteMemory_Click.
                mWritePropAPI = new PropertyWriterAPI(mCore, mXBee, false);
                mWritePropAPI.Start();
            }
            else
            {
                mWritePropAT = new PropertyWriterAT(mCore, mXBee, false);
                mWritePropAT.Start();
            }
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            InitXBeeObj();
        }

        private void btnWriteMemory_Click(object sender, EventArgs e)
        {
            if (mCore == null)
            {
                return;
            }

            if (mCore.IsClosed)
            {
                System.Windows.Forms.MessageBox.Show("Please Open Serial Port!");
                return;
            }

            Stop();

            if (chkAPI.Checked)
            {
                mWritePropAPI = new PropertyWriterAPI(mCore, mXBee, true);
                mWritePropAPI.Start();
            }
            else
            {
                mWritePropAT = new PropertyWriterAT(mCore, mXBee, true);
                mWritePropAT.Start();
            }
        }

        private void btnAddToDB_Click(object sender, EventArgs e)
        {
            ZigBeeDeviceInfo_DB info = new ZigBeeDeviceInfo_DB();

            // Placeholder name. AddToZigBeeDB swaps it for the stored name when a matching entry
            // already exists.
            info.Name = "Device";
            info.NI = mXBee.NI;
            info.SourceAddress = new ZigBeeAddress(mXBee.SH, mXBee.SL);
            info.DestinationAddress = new ZigBeeAddress(mXBee.DH, mXBee.DL);
            info.Baudrate = mXBee.Baudrate.ToString();
            info.Firmware = mXBee.FirmwareID;
            AddToZigBeeDB(info);
        }

        /// <summary>
        /// Scans the database in order and stops at the first entry for which IsSame returns true.
        /// That entry keeps its name and is updated from info; with no match, a copy of info is
        /// appended. The configuration is saved in both cases.
        /// </summary>
        private void AddToZigBeeDB(ZigBeeDeviceInfo_DB info)
        {
            BaseList db = mConfig.ZigBeeDB;
            bool found = false;
            for (int i = 0; i < db.GetItemCount(); i++)
            {
                ZigBeeDeviceInfo_DB infoDB = db.GetItem(i) as ZigBeeDeviceInfo_DB;
                if (infoDB.IsSame(info))
                {
                    info.Name = infoDB.Name;
                    infoDB.Update(info);
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                db.AppendItem(new ZigBeeDeviceInfo_DB(info));
            }

            mConfig.Save();
        }

        private void btnSetDest_Click(object sender, EventArgs e)
        {
            // Opens the dialog with the current destination. On OK, the chosen address is split
            // back into DH and DL and the grid is refreshed; on cancel, mXBee is left unchanged.
            ZigBeeAddress dest = new ZigBeeAddress(mXBee.DH, mXBee.DL);
            frmZigBeeAddress dlg = new frmZigBeeAddress(dest, mConfig);

            if(dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                dest = dlg.Address;
                mXBee.DH = dest.Get64BitAddrHigh();
                mXBee.DL = dest.Get64BitAddrLow();
                SafeSetXBee();
            }
        }

        private void chkAPI_CheckedChanged(object sender, EventArgs e)
        {
            cIsAPIMode = chkAPI.Checked;
        }

        /// <summary>
        /// Disposes designer components only when called from Dispose(), not from the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnRead = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.btnWriteMemory = new System.Windows.Forms.Button();
            this.chkAPI = new System.Windows.Forms.CheckBox();
            this.btnAddToDB = new System.Windows.Forms.Button();
            this.btnSetDest = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnRead
            // 
            this.btnRead.Location = new System.Drawing.Point(3, 361);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(75, 23);
            this.btnRead.TabIndex = 0;
            this.btnRead.Text = "Read";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(84, 361);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(75, 23);
            this.btnUpdate.TabIndex = 0;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Location = new System.Drawing.Point(3, 2);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(349, 329);
            this.propertyGrid1.TabIndex = 1;
            // 
            // btnWriteMemory
            // 
            this.btnWriteMemory.Location = new System.Drawing.Point(3, 390);
            this.btnWriteMemory.Name = "btnWriteMemory";
            this.btnWriteMemory.Size = new System.Drawing.Size(110, 23);
            this.btnWriteMemory.TabIndex = 0;
            this.btnWriteMemory.Text = "Write To Memory";
            this.btnWriteMemory.UseVisualStyleBackColor = true;
            this.btnWriteMemory.Click += new System.EventHandler(this.btnWriteMemory_Click);
            // 
            // chkAPI
            // 
            this.chkAPI.AutoSize = true;
            this.chkAPI.Location = new System.Drawing.Point(5, 338);
            this.chkAPI.Name = "chkAPI";
            this.chkAPI.Size = new System.Drawing.Size(73, 17);
            this.chkAPI.TabIndex = 2;
            this.chkAPI.Text = "API Mode";
            this.chkAPI.UseVisualStyleBackColor = true;
            this.chkAPI.CheckedChanged += new System.EventHandler(this.chkAPI_CheckedChanged);
            // 
            // btnAddToDB
            // 
            this.btnAddToDB.Location = new System.Drawing.Point(196, 361);
            this.btnAddToDB.Name = "btnAddToDB";
            this.btnAddToDB.Size = new System.Drawing.Size(156, 23);
            this.btnAddToDB.TabIndex = 3;
            this.btnAddToDB.Text = "Add To Database";
            this.btnAddToDB.UseVisualStyleBackColor = true;
            this.btnAddToDB.Click += new System.EventHandler(this.btnAddToDB_Click);
            // 
            // btnSetDest
            // 
            this.btnSetDest.Location = new System.Drawing.Point(196, 390);
            this.btnSetDest.Name = "btnSetDest";
            this.btnSetDest.Size = new System.Drawing.Size(156, 23);
            this.btnSetDest.TabIndex = 0;
            this.btnSetDest.Text = "Select Destination From DB";
            this.btnSetDest.UseVisualStyleBackColor = true;
            this.btnSetDest.Click += new System.EventHandler(this.btnSetDest_Click);
            // 
            // frmXBeeDeviceProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(358, 424);
            this.Controls.Add(this.btnAddToDB);
            this.Controls.Add(this.chkAPI);
            this.Controls.Add(this.propertyGrid1);
            this.Controls.Add(this.btnSetDest);
            this.Controls.Add(this.btnWriteMemory);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnRead);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmXBeeDeviceProperty";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Device Properties";
            this.Load += new System.EventHandler(this.frmXBeeDeviceProperty_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmXBeeDeviceProperty_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
