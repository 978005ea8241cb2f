/*
 * Main window that lists every dictionary definition in a grid and drives reading, writing and the
 * other device commands through DeviceManager. When a button's command is sent, the Splash layer
 * shows until an answer event arrives or the waitTask delay runs out. That shared waitTask is
 * aborted whenever an answer or a new request comes. Answer events are moved to the UI thread by
 * OnAnswer before they touch the grid or the log. Only rows edited since their last read are
 * written, and editedRows tracks them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WifiC4Config.Command;
using WifiC4Config.Command.Data;
using WifiC4Config.Command.Model;
using WifiC4Config.Common;
using WifiC4Config.UserControls;

namespace WifiC4Config
{
    /// <summary>
    /// 主窗体：设备字典的读写
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// 等待应答超时后隐藏等待层
        /// </summary>
        private readonly DelayTask waitTask = new DelayTask();
        /// <summary>
        /// 用户修改过值的行
        /// </summary>
        private readonly HashSet<DataGridViewRow> editedRows = new HashSet<DataGridViewRow>();

        public MainForm()
        {
            InitializeComponent();
            foreach (var item in DictItemManager.Instance.DictItems)
            {
                // Row.Tag keeps the definition so handlers can map rows back to dictionary IDs,
                // and the value cell is locked for read-only entries.
                var row = grid.Rows[grid.Rows.Add(item.DictId, item.Description, item.DictValue)];
                row.Tag = item;
                row.Cells[colValue.Index].ReadOnly = item.ReadOnly;
            }
            Splash.Instance.Holder = this;
            // These handlers are removed in OnFormClosed so the DeviceManager instance keeps no
            // reference to a closed form.
            DeviceManager.Instance.OnReceiveDictData += Device_OnReceiveDictData;
            DeviceManager.Instance.OnReceiveAckData += Device_OnReceiveAckData;
            DeviceManager.Instance.OnReceiveStoreData += Device_OnReceiveStoreData;
            // Checks once at startup so the label shows the connection state without a click.
            CheckDevice();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            DeviceManager.Instance.OnReceiveDictData -= Device_OnReceiveDictData;
            DeviceManager.Instance.OnReceiveAckData -= Device_OnReceiveAckData;
            DeviceManager.Instance.OnReceiveStoreData -= Device_OnReceiveStoreData;
            // Aborting the pending timeout keeps its callback from calling BeginInvoke after the
            // form has closed.
            waitTask.Abort();
            base.OnFormClosed(e);
        }

        private void CheckDevice()
        {
            lbDevice.Text = DeviceManager.Instance.CheckDevice() ? "设备已连接" : "未找到设备";
        }

        /// <summary>
        /// 命令未发送时提示未找到设备
        /// </summary>
        private bool Sent(bool sent)
        {
            if (!sent)
            {
                MessageBox.Show("未找到设备", Text);
            }
            return sent;
        }

        /// <summary>
        /// 命令已发送则显示等待层，直到应答到达或超时
        /// </summary>
        private void AwaitAnswer(bool sent)
        {
            if (Sent(sent))
            {
                Splash.Instance.ShowSplash();
                // Only the newest request's timeout may hide the splash, and its callback runs off
                // the UI thread, as the DelayTask test checks, hence BeginInvoke.
                waitTask.Abort();
                waitTask.Delay(5, () => BeginInvoke(new Action(Splash.Instance.HideSplash)));
            }
        }

        /// <summary>
        /// 设备事件在设备线程上到达，转到窗体线程处理
        /// </summary>
        private void OnAnswer(Action act)
        {
            // BeginInvoke queues the work without blocking the device thread, and the timeout is
            // cancelled first so it cannot hide the splash of a later request.
            BeginInvoke(new Action(() =>
            {
                waitTask.Abort();
                Splash.Instance.HideSplash();
                act();
            }));
        }

        private void Log(string text)
        {
            txtLog.AppendText(DateTime.Now.ToString("HH:mm:ss") + "  " + text + Environment.NewLine);
        }

        private void Device_OnReceiveDictData(DictData data)
        {
            OnAnswer(() =>
            {
                foreach (DataGridViewRow row in grid.Rows)
                {
                    // A reply may cover only some IDs, so rows missing from it keep their values
                    // and edit marks.
                    var item = data.DictItems.Find(d => d.DictId == ((DictItem)row.Tag).DictId);
                    if (item != null)
                    {
                        row.Cells[colValue.Index].Value = item.DictValue;
                        // A freshly read value is no longer a pending edit, so btnWrite_Click
                        // skips this row.
                        editedRows.Remove(row);
                    }
                }
            });
        }

        private void Device_OnReceiveAckData(AckData data)
        {
            OnAnswer(() => Log("设备已保存字典：" + string.Join(", ", data.DictIds)));
        }

        private void Device_OnReceiveStoreData(StoreData data)
        {
            OnAnswer(() => Log("存储数据：" + BitConverter.ToString(data.Data).Replace("-", " ")));
        }

        private void grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Any finished edit marks the row, even when the text is unchanged.
            editedRows.Add(grid.Rows[e.RowIndex]);
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            CheckDevice();
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            AwaitAnswer(DeviceManager.Instance.ReadDeviceDict(DictItemManager.Instance.DictItems.Select(d => d.DictId).ToArray()));
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            var dictList = new List<DictItem>();
            foreach (var row in grid.Rows.Cast<DataGridViewRow>().Where(editedRows.Contains))
            {
                var item = (DictItem)row.Tag;
                string value = Convert.ToString(row.Cells[colValue.Index].Value);
                string msg;
                // The first invalid value stops the whole write, so nothing is sent.
                if (!item.Verify(value, out msg))
                {
                    MessageBox.Show(item.Description + "：" + msg, Text);
                    return;
                }
                // CreateDict builds the item to send, so the DictValue of row.Tag stays unchanged.
                dictList.Add(DictItemManager.Instance.CreateDict(item.DictId, value));
            }
            if (dictList.Count == 0)
            {
                Log("没有修改的值");
                return;
            }
            // editedRows is not cleared here, so rows stay marked until a read returns their
            // values.
            AwaitAnswer(DeviceManager.Instance.WriteDeviceDict(dictList));
        }

        private void btnReadStore_Click(object sender, EventArgs e)
        {
            AwaitAnswer(DeviceManager.Instance.ReadStoreData());
        }

        private void btnTiming_Click(object sender, EventArgs e)
        {
            AwaitAnswer(DeviceManager.Instance.Timing());
        }

        private void btnClearStore_Click(object sender, EventArgs e)
        {
            AwaitAnswer(DeviceManager.Instance.ClearStoreData());
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            // No answer is awaited for a restart, so no splash is shown.
            if (Sent(DeviceManager.Instance.Restart()))
            {
                Log("已发送重启命令");
            }
        }
    }
}
