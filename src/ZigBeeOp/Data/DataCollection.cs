/*
 * Holds the data model behind the send lists, the auto-send events and the link settings. BaseList
 * keeps BaseData items in an ArrayList. It fills that list from .txt, .dec or .hex files, one
 * CommonData per line, or reads and writes the whole list as XML through XmlSerializer, which only
 * knows the item types declared on its DataList field. The event classes each test an
 * AutoSendMessage in Match. A receive or action match clears the flag it used, so later events in
 * the same pass no longer see it. OnTimeEvent keeps a crossing state between calls and fires again
 * only after Reset.
 */
using System;
using System.Collections;
using System.Text;
using System.Net.Sockets;
using System.Xml.Serialization;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.Win32;

namespace ZigBeeOp.Data
{
	/// <summary>
	/// Pairs a piece of data with the moment it becomes due to be sent.
	/// </summary>
	public struct ST_SendData
	{
		public DateTime time;
		public CommonData data;


		/// <summary>
		/// Due time is the current clock plus Delay milliseconds; for example, Delay 500 at
		/// 10:00:00.000 gives 10:00:00.500, and a negative Delay gives a time already past.
		/// </summary>
		public ST_SendData(CommonData _data, int Delay)
		{
			data = _data;
			time = DateTime.Now;
			time = time.AddMilliseconds(Delay);
		}

		/// <summary>
		/// Copies the time and the data reference; the CommonData object itself is shared, not
		/// cloned.
		/// </summary>
		public ST_SendData(ST_SendData send)
		{
			time = send.time;
			data = send.data;
		}
	}

}

namespace ZigBeeOp.Data
{
	/// <summary>
	/// 数据共用类
	/// </summary>
	public abstract class BaseData
	{
		/// <summary>
		/// Returns one string per display column, in the order of the concrete class's header
		/// strings.
		/// </summary>
		public abstract string[] GetItemStrings();
		public abstract BaseData Copy();
		protected BaseData()
		{
		}
	}

}

namespace ZigBeeOp.Data
{
	/// <summary>
	/// ASCII码对应的数据
	/// </summary>
	public class AsciiData : BaseData
	{
		/// <summary>
		/// 当前ASII码的索引， 0 ~ 255
		/// </summary>
		public int id;	
		public ST_Symbol Symbol;

		public AsciiData()
		{
			this.Symbol = new ST_Symbol();
		}

		public AsciiData(int index, ST_Symbol sym):this()
		{
			this.id = index;
			this.Symbol = sym;
		}

		public static string[] GetHeaderStrings()
		{
			return new string[] { "No.", "Hex", "ASCII", "Symbol" };
		}


		public override BaseData Copy()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public static int[] GetDefaultColumnWidths()
		{
			return new int[] { 60, 100, 100, 400 };
		}

		/// <summary>
		/// Builds a row of decimal index, uppercase two-digit hex, the character itself and the
		/// symbol text; for example, id 10 gives "10", "0A" and a line-feed character.
		/// </summary>
		public override string[] GetItemStrings()
		{
			string[] strings = new string[] { id.ToString(), null, null, null };
			string hex = Convert.ToString(id, 16).ToUpper();
			// Pads single hex digits so every code shows two digits: 10 becomes "A" and then "0A",
			// while 16 stays "10".
			if (id < 16)
			{
				hex = "0" + hex;
			}

			strings[1] = hex;
			strings[2] = Convert.ToChar(id).ToString();
			// The symbol column is filled only when UseSymbol is set and ShowNothing is not;
			// otherwise it is an empty string.
			strings[3] = Symbol.UseSymbol && !Symbol.ShowNothing ? Symbol.Symbol : "";
			return strings;
		}
	}
}

namespace ZigBeeOp.Data
{
	/// <summary>
	/// 等待动作的相关设置
	/// </summary>
	public class WaitInfo
	{
		/// <summary>
		/// Amount counted in WaitPeriodUnit; the defaults mean one second.
		/// </summary>
		public int		WaitPeriod = 1;
		public enumPeriodUnit	WaitPeriodUnit = enumPeriodUnit.Second;
		/// <summary>
		/// Captured when the object is constructed, not when the wait starts.
		/// </summary>
		public DateTime WaitToTime = DateTime.Now;

		public enum enumPeriodUnit
		{
			MilliSecond = 0,
			Second,
			Minute,
			Hour,
		}

		public WaitInfo()
		{
			;
		}

		public WaitInfo(WaitInfo info)
		{
			this.WaitPeriod = info.WaitPeriod;
			this.WaitPeriodUnit = info.WaitPeriodUnit;
			this.WaitToTime = info.WaitToTime;
		}

		/// <summary>
		/// 等待时间由WaitPeriod和WaitPeriodUnit决定
		/// 此属性获得等待时间的毫秒数
		/// </summary>
		public double	WaitPeriodInMilliSeconds
		{
			// Multiplies WaitPeriod by the milliseconds in one unit; for example, 3 Minute gives
			// 60000 * 3 = 180000. The product is computed in long and returned as double.
			get
			{
				long lUnit = 1;
				switch (this.WaitPeriodUnit)
				{
					// Any enum value outside the listed ones shares the MilliSecond branch, so it
					// is read as milliseconds.
					default:
					case enumPeriodUnit.MilliSecond:
						lUnit = 1;
						break;
					case enumPeriodUnit.Second:
						lUnit = 1000;
						break;
					case enumPeriodUnit.Minute:
						lUnit = 1000 * 60;
						break;
					case enumPeriodUnit.Hour:
						lUnit = 1000 * 60 * 60;
						break;
				}
				return lUnit * this.WaitPeriod;
			}
		}
	}
}

namespace ZigBeeOp.Data
{
	public class ReceivedData : CommonData
	{
		public ReceivedData()
		{
		}

		/// <summary>
		/// Hides CommonData's static member with new, so only calls made through the ReceivedData
		/// type get these three columns.
		/// </summary>
		public new static string[] GetHeaderStrings()
		{
			return new string[] { "Time", "Format", "Content" };
		}

		public new static int[] GetDefaultColumnWidths()
		{
			return new int[] { 100, 100, 400 };
		}
	}

}

namespace ZigBeeOp.Data
{
	/// <summary>
	/// 各种数据列表共用类
	/// </summary>
	public class BaseList
	{
		[XmlArray("ColumnWidth")]
		public int[] ColumnWidth;
		/// <summary>
		/// Each attribute registers one concrete item type. XmlSerializer writes every item under
		/// an element named after its type and can only read back the types listed here, so a new
		/// item class must be added to this list.
		/// </summary>
		[XmlElement(Type = typeof(CommonData))]
		[XmlElement(Type = typeof(PortData))]
		[XmlElement(Type = typeof(UdpData))]
		[XmlElement(Type = typeof(TcpClientData))]
		[XmlElement(Type = typeof(TcpServerData))]
		[XmlElement(Type = typeof(AsciiData))]
		[XmlElement(Type = typeof(ZigBee.ZigBeeDeviceInfo_DB))]
		[XmlElement(Type = typeof(GroupRule))]
		[XmlElement(Type = typeof(SingleRule))]
		public ArrayList DataList = new ArrayList();

		public BaseList()
		{
			DataList = new ArrayList();
		}

		/// <summary>
		/// Keeps the caller's ArrayList by reference, so later changes on either side are seen by
		/// both.
		/// </summary>
		public BaseList(ArrayList dataList)
		{
			DataList = dataList;
		}

		/// <summary>
		/// Throws if the index is out of range or if the stored object is not a BaseData.
		/// </summary>
		public BaseData GetItem(int index)
		{
			return (BaseData)DataList[index];
		}

		/// <summary>
		/// Copies item by item through each item's own Copy, so the new list holds no shared items;
		/// ColumnWidth is not carried over.
		/// </summary>
		public BaseList Copy()
		{
			BaseList newBaseList = new BaseList();
			for (int i = 0; i < GetItemCount(); i++)
			{
				newBaseList.AppendItem(GetItem(i).Copy());
			}

			return newBaseList;
		}

		/// <summary>
		/// Builds the tag from the first item's runtime type only. Rule subclasses collapse to
		/// "BaseRuleCollection", link subclasses to "LinkDataCollection", other types give, for
		/// example, "CommonDataCollection", and an empty list gives "ItemCollection".
		/// </summary>
		public string GetTagString()
		{
			if (IsEmpty())
			{
				return "ItemCollection";
			}
			else
			{
				Type t = GetItem(0).GetType();
				if (t.IsSubclassOf(typeof(BaseRule)))
				{
					t = typeof(BaseRule);
				}
				if (t.IsSubclassOf(typeof(LinkData)))
				{
					t = typeof(LinkData);
				}
				return t.Name + "Collection";
			}
		}

		/// <summary>
		/// 列表是否为空
		/// </summary>
		public bool IsEmpty()
		{
			return DataList.Count == 0;
		}

		/// <summary>
		/// 列表长度
		/// </summary>
		public int GetItemCount()
		{
			return DataList.Count;
		}

		/// <summary>
		/// 添加项
		/// </summary>
		/// <param name="data"></param>
		public void AppendItem(BaseData data)
		{
			DataList.Add(data);
		}

		/// <summary>
		/// 删除项
		/// </summary>
		/// <param name="index"></param>
		public void DeleteItem(int index)
		{
			DataList.RemoveAt(index);
		}

		public void Clear()
		{
			DataList.Clear();
		}

		/// <summary>
		/// 插入数据项
		/// </summary>
		/// <param name="Index">插入位置</param>
		/// <param name="data"></param>
		public void InsertItem(int Index, BaseData data)
		{
			DataList.Insert(Index, data);
		}

		/// <summary>
		/// 将 [Index] 位置的项替换为data
		/// </summary>
		/// <param name="Index"></param>
		/// <param name="data"></param>
		public void ReplaceItem(int Index, BaseData data)
		{
			// Replacing is done as a remove then an insert, so Index must point at an existing
			// item.
			DataList.RemoveAt(Index);
			DataList.Insert(Index, data);
		}

		/// <summary>
		/// 将index位置的数据上移
		/// </summary>
		/// <param name="index"></param>
		public void MoveUp(int index)
		{
			// Index 0 or below is ignored because there is nothing above it.
			if (index <= 0)
			{
				return;
			}
			// Moves the item above down instead of moving this one up; for example, with [A,B,C]
			// and MoveUp(2), B is removed to give [A,C] and inserted at 2 to give [A,C,B].
			BaseData data = (BaseData)DataList[index - 1];
			DataList.RemoveAt(index - 1);
			DataList.Insert(index, data);
		}

		/// <summary>
		/// 将index位置的数据下移
		/// </summary>
		/// <param name="index"></param>
		public void MoveDown(int index)
		{
			// The last item cannot move down, and -1 (no selection) is ignored.
			if (index >= DataList.Count - 1 || index == -1)
			{
				return;
			}
			// With [A,B,C] and MoveDown(0), B is removed to give [A,C] and inserted at 0 to give
			// [B,A,C].
			BaseData data = (BaseData)DataList[index + 1];
			DataList.RemoveAt(index + 1);
			DataList.Insert(index, data);
		}

		/// <summary>
		/// 由文件文件名加载列表
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		public bool LoadFromFile(string fileName)
		{
			bool retValue = false;
			// The extension is compared in lower case. Any extension other than .txt, .dec or
			// .hex, including none, is loaded as XML.
			string ext = Path.GetExtension(fileName).ToLower();
			if (ext == ".txt")
			{
				retValue = LoadSendDataFromTxtFile(fileName);
			}
			else if (ext == ".dec")
			{
				retValue = LoadSendDataFromDecFile(fileName);
			}
			else if (ext == ".hex")
			{
				retValue = LoadSendDataFromHexFile(fileName);
			}
			else
			{
				retValue = LoadFromXmlFile(fileName);
			}

			return retValue;
		}

		public bool LoadSendDataFromTxtFile(string fileName)
		{
			// Checks the file again here so the method is also safe to call on its own.
			if (!File.Exists(fileName) || Path.GetExtension(fileName).ToLower() != ".txt")
			{
				return false;
			}

			return LoadSendDataFromFile(fileName, emViewFormat.Text);
		}

		/// <summary>
		/// Clears the list first, so if loading fails part way the list keeps only the lines read
		/// so far. Each line becomes a CommonData named by its 1-based line number, with content
		/// parsed in the given format. Any exception while reading or converting returns false.
		/// </summary>
		public bool LoadSendDataFromFile(string fileName, emViewFormat format)
		{
			bool bSuccess = false;
			Clear();
			try
			{
				using (StreamReader sr = new StreamReader(fileName))
				{
					string linestr;
					int i = 0;
					while ((linestr = sr.ReadLine()) != null)
					{
						i++;
						CommonData data = new CommonData();
						data.Name = i.ToString();
						data.Format = format;
						data.Content = CommonData.GetBytes(linestr, format);
						data.Comments = "From " + Path.GetFileName(fileName) + " line: " + i.ToString();
						DataList.Add(data);
					}
				}
				bSuccess = true;
			}
			catch (Exception)
			{
				bSuccess = false;
			}
			return bSuccess;
		}

		public bool LoadSendDataFromDecFile(string fileName)
		{
			if (!File.Exists(fileName) || Path.GetExtension(fileName).ToLower() != ".dec")
			{
				return false;
			}

			return LoadSendDataFromFile(fileName, emViewFormat.Dec);
		}

		public bool LoadSendDataFromHexFile(string fileName)
		{
			if (!File.Exists(fileName) || Path.GetExtension(fileName).ToLower() != ".hex")
			{
				return false;
			}

			return LoadSendDataFromFile(fileName, emViewFormat.Hex);
		}

		public bool LoadFromXmlFile(string fileName)
		{
			// A missing file returns false without clearing; otherwise the current items are
			// dropped before parsing starts.
			if (!File.Exists(fileName))
			{
				return false;
			}

			Clear();

			try
			{
				using (XmlReader reader = XmlReader.Create(fileName))
				{
					LoadFromXmlStream(reader);
					reader.Close();
				}
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// 由Xml流加载列表集合
		/// </summary>
		/// <param name="reader"></param>
		public void LoadFromXmlStream(XmlReader reader)
		{
			// Deserializes a whole BaseList, so the XML root must be a BaseList element, then
			// takes over its ColumnWidth and DataList.
			XmlSerializer x = new XmlSerializer(typeof(BaseList));

			BaseList mylist = (BaseList)x.Deserialize(reader);
			this.ColumnWidth = mylist.ColumnWidth;
			this.DataList = mylist.DataList;
		}

		/// <summary>
		/// Always writes XML whatever the extension, unlike LoadFromFile, which picks the reader by
		/// extension.
		/// </summary>
		public bool SaveToFile(string fileName)
		{
			return SaveToXmlFile(fileName);
		}

		public bool SaveSendDataToTxtFile(string fileName)
		{
			// Only an existing .txt file is written; a new file name returns false.
			if (!File.Exists(fileName) || Path.GetExtension(fileName).ToLower() != ".txt")
			{
				return false;
			}

			try
			{
				using (StreamWriter sw = new StreamWriter(fileName))
				{
					for (int i = 0; i < DataList.Count; i++)
					{
						// Every item must be a CommonData; any other item makes the cast throw,
						// and the method returns false.
						CommonData item = (CommonData)DataList[i];
						sw.WriteLine(item.GetTextString());
					}

					sw.Flush();
					sw.Close();
				}
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}

		private bool SaveToXmlFile(string fileName)
		{
			// An empty name returns false before any file is created.
			if (fileName.Length == 0)
			{
				return false;
			}
			// Output uses tab indentation, has no XML declaration and puts each attribute on its
			// own line.
			XmlWriterSettings ws = new XmlWriterSettings();
			ws.Indent = true;
			ws.IndentChars = "\t";
			ws.OmitXmlDeclaration = true;
			ws.NewLineOnAttributes = true;

			try
			{
				using (XmlWriter writer = XmlWriter.Create(fileName, ws))
				{
					SaveToXmlStream(writer);
					writer.Flush();
					writer.Close();
				}
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// 通过Xml流保存列表集合
		/// </summary>
		/// <param name="writer"></param>
		public void SaveToXmlStream(XmlWriter writer)
		{
			XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
			// Mapping the empty prefix to the empty namespace keeps the serializer from adding xsi
			// and xsd namespace attributes to the root.
			ns.Add(string.Empty, string.Empty);
			XmlSerializer x = new XmlSerializer(typeof(BaseList));
			x.Serialize(writer, this, ns);
		}
	}
}

namespace ZigBeeOp.Data
{
	public abstract class IEvent
	{
		public const string tagEvent = "Event";
		public const string tagEventPara = "EventPara";

		/// <summary>
		/// 检查是否本事件被满足
		/// </summary>
		/// <param name="msg"></param>
		/// <returns></returns>
		public abstract bool Match(AutoSendMessage msg);

		/// <summary>
		/// 获取显示用字符串
		/// </summary>
		/// <returns></returns>
		public abstract string GetShowString();

		/// <summary>
		/// 获取事件类名称
		/// </summary>
		/// <returns></returns>
		public string GetEventName()
		{
			// Returns the runtime class name, for example "OnTimeEvent".
			return this.GetType().Name;
		}

		/// <summary>
		/// 状态重置
		/// </summary>
		public virtual void Reset()
		{
		}
	}
}

namespace ZigBeeOp.Data
{
	/// <summary>
	/// 为了序列化这个类，需要再封装一个新类，该类即为此类
	/// </summary>
	public class Event
	{

		/// <summary>
		/// XmlSerializer cannot write an abstract field without knowing the concrete types. Each
		/// attribute names one allowed subclass, and the element name records which one was stored.
		/// </summary>
		[XmlElement(Type = typeof(OnActionEvent))]
		[XmlElement(Type = typeof(OnRecvAnything))]
		[XmlElement(Type = typeof(OnRecvFixLength))]
		[XmlElement(Type = typeof(OnRecvSpecData))]
		[XmlElement(Type = typeof(OnTimeEvent))]
		public IEvent	EventObj;

		/// <summary>
		/// EventObj starts null, and every forwarding method below throws until it is set.
		/// </summary>
		public Event()
		{
			EventObj = null;
		}

		public Event(IEvent evt)
		{
			EventObj = evt;
		}

		/// <summary>
		/// 获取事件类名称
		/// </summary>
		/// <returns></returns>
		public string GetEventName()
		{
			return EventObj.GetType().Name;
		}

		/// <summary>
		/// 检查是否本事件被满足
		/// </summary>
		/// <param name="msg"></param>
		/// <returns></returns>
		public bool Match(AutoSendMessage msg)
		{
			return EventObj.Match(msg);
		}

		/// <summary>
		/// 状态重置
		/// </summary>
		public void Reset()
		{
			EventObj.Reset();
		}

		/// <summary>
		/// 获取显示用字符串
		/// </summary>
		/// <returns></returns>
		public string GetShowString()
		{
			return EventObj.GetShowString();
		}
	}
}

namespace ZigBeeOp.Data
{
	/// <summary>
	/// 与接收相关的事件
	/// </summary>
	public abstract class OnRecvEvent : IEvent
	{
		/// <summary>
		/// 事件类型，接收到任意数据/接收到规定长度数据/接收到指定内容数据
		/// </summary>
		public emRecvEventType EventType;		
	}
}

namespace ZigBeeOp.Data
{
	/// <summary>
	/// OnRecvAnything事件： 接收到任意数据
	/// </summary>
	public class OnRecvAnything : OnRecvEvent
	{
		public OnRecvAnything()
		{
		}

		/// <summary>
		/// 检查是否本事件被满足
		/// </summary>
		/// <param name="msg"></param>
		/// <returns></returns>
		public override bool Match(AutoSendMessage msg)
		{
			// Clears HasReceiveData on a match so the same reception cannot satisfy another
			// receive event.
			bool bMatch = msg.HasReceiveData;

			if (bMatch)
			{
				msg.HasReceiveData = false;
			}
			return bMatch;
		}
	
		/// <summary>
		/// 获取显示用字符串
		/// </summary>
		/// <returns></returns>
		public override string GetShowString()
		{
			return "Receive Anything";
		}
	}
}

namespace ZigBeeOp.Data
{
	/// <summary>
	/// OnRecvFixLength事件： 收到固定字节数的数据
	/// </summary>
	public class OnRecvFixLength : OnRecvEvent
	{
		private const string tagLength = "Length";

		public int Length;

		public OnRecvFixLength()
		{
		}

		public OnRecvFixLength(int len)
		{
            Length = len;
		}

		public override bool Match(AutoSendMessage msg)
		{
			// Requires an exact length; for example, with Length 4 a 5-byte reception does not
			// match and the flag stays set for other events.
			bool bMatch = (msg.HasReceiveData && (msg.data.GetLength() == Length));

			if (bMatch)
			{
				msg.HasReceiveData = false;
			}

			return bMatch;
		}

		/// <summary>
		/// 获取显示用字符串
		/// </summary>
		/// <returns></returns>
		public override string GetShowString()
		{
			return "Receive Fixed Length : " + Length.ToString();
		}
	}
}

namespace ZigBeeOp.Data
{
	/// <summary>
	/// 收到指定内容的数据
	/// </summary>
	public class OnRecvSpecData : OnRecvEvent
	{
		private const string tagSpecData = "SpecData";

		public CommonData SpecData = new CommonData();

		public OnRecvSpecData()
		{
		}

		public OnRecvSpecData(CommonData data)
		{
			SpecData = data;
		}


		public override bool Match(AutoSendMessage msg)
		{
			bool bMatch = false;

			// Compares the received bytes with SpecData byte for byte; a reception of a different
			// length never matches.
			if (msg.HasReceiveData && System.Linq.Enumerable.SequenceEqual(msg.data.Content, SpecData.Content))
			{
				bMatch = true;
			}

			if (bMatch)
			{
				msg.HasReceiveData = false;
			}

			return bMatch;
		}

		/// <summary>
		/// 获取显示用字符串
		/// </summary>
		/// <returns></returns>
		public override string GetShowString()
		{
			string strData = SpecData.GetViewString();
			// The format name is followed directly by the quoted view string, with no space in
			// between.
			return "Receive Spec Data : " + SpecData.Format.ToString() + "\"" + strData + "\"";
		}
	}
}

namespace ZigBeeOp.Data
{
	/// <summary>
	/// 用户操作相关事件
	/// </summary>
	public class OnActionEvent : IEvent
	{
		private const string tagEventType = "EventType";

		/// <summary>
		/// 开始、暂停、恢复、停止
		/// </summary>
		public emActionEventType EventType;

		public OnActionEvent()
		{
		}

		public OnActionEvent(emActionEventType type)
		{
			EventType = type;
		}

		public override bool Match(AutoSendMessage msg)
		{
			// On a match the action is reset to ActionNone, so each user action is consumed by at
			// most one event.
			bool bMatch = msg.Action == EventType;
			if (bMatch)
			{
				msg.Action = emActionEventType.ActionNone;
			}
			return bMatch;
		}

		/// <summary>
		/// 获取显示用字符串
		/// </summary>
		/// <returns></returns>
		public override string GetShowString()
		{
			string str = "Action : ";
			switch (EventType)
			{
				case emActionEventType.ActionBegin:
					str += "Start";
					break;
				case emActionEventType.ActionPause:
					str += "Pause";
					break;
				case emActionEventType.ActionResume:
					str += "Resume";
					break;
				case emActionEventType.ActionStop:
					str += "Stop";
					break;
				case emActionEventType.ActionNone:
					str += "None";
					break;
				default:
					break;
			}
			return str;
		}
	}
}

namespace ZigBeeOp.Data
{
	/// <summary>
	/// 与时间相关的事件
	/// </summary>
	public class OnTimeEvent : IEvent
	{
		private const string tagEventType = "EventType";
		private const string tagTime = "Time";

		/// <summary>
		/// 绝对时间/开始时间/上次接收开始时间/上次接收结束时间/上次发送开始时间/上次发送结束时间
		/// </summary>
		public emTimeEventType EventType;
		public DateTime Time;
	
		private enum MatchStatus
		{
			enum_MatchNone = 0,
			enum_UnMatch,
			enum_Matched
		} 

		/// <summary>
		/// Remembers where the watched time stood at the previous check: MatchNone before the first
		/// check, UnMatch once it was seen below the target, Matched once it was seen crossing
		/// upward. Matched lasts until Reset.
		/// </summary>
		private MatchStatus mOldMatchStatus;

		public OnTimeEvent()
		{
		}

		public OnTimeEvent(emTimeEventType type, DateTime time)
		{
			EventType = type;
			Time = time;
		}

		/// <summary>
		/// 检查规则所需时间是否满足
		/// </summary>
		/// <param name="msg"></param>
		/// <returns></returns>
		public override bool Match(AutoSendMessage msg)
		{
			// While paused, the check returns false and leaves the crossing state unchanged.
			if (msg.IsPaused)
			{
				return false;
			}
		
			bool bMatch = false;
			bool bValid = true;
			// MinValue is only left when EventType is unknown, and in that case it is never
			// compared.
			TimeSpan timeSpan = TimeSpan.MinValue;
			bool GivenTimeValid = true;
			DateTime current = msg.Current;
			TimeInfo timeInfo = msg.TimeInfo;

			// 按照时间类型计算 [DateTime(关注的)时间] 与 [除时间类型以外的时间参数] 的差值
			// DateTime(关注的)时间：EventType;
			// 除时间类型以外的时间参数：msg.Current等;
			// 若时间参数列表中的对应项无效, 则GivenTimeValid = false.
			switch (EventType)
			{
				case emTimeEventType.TimeAbsolute://绝对时间匹配需要提供的参数只有msg.Current(这是任何情况下都会提供的)
					// Absolute mode compares the current time of day with Time's time of day,
					// ignoring dates.
					timeSpan = current.TimeOfDay;
					break;
				case emTimeEventType.TimeStart:
					// Time from start has no validity flag, so GivenTimeValid stays true in this
					// case.
					timeSpan = current - timeInfo.StartTime;
					break;
				case emTimeEventType.TimeLastSendBegin:
					timeSpan = current - timeInfo.LastSendBegin;
					GivenTimeValid = timeInfo.LastSendBeginValid;
					break;
				case emTimeEventType.TimeLastSendEnd:
					timeSpan = current - timeInfo.LastSendEnd;
					GivenTimeValid = timeInfo.LastSendEndValid;
					break;
				case emTimeEventType.TimeLastReceiveBegin:
					timeSpan = current - timeInfo.LastRecBegin;
					GivenTimeValid = timeInfo.LastRecBeginValid;
					break;
				case emTimeEventType.TimeLastReceiveEnd:
					timeSpan = current - timeInfo.LastRecEnd;
					GivenTimeValid = timeInfo.LastRecEndValid;
					break;
				default:
					bValid = false;
					break;
			}

			// 如果时间类型和时间参数列表均有效
			if (bValid && GivenTimeValid)
			{
				bMatch = MatchTime(timeSpan);
			}

			return bMatch;
		}

		/// <summary>
		/// 检查真正的匹配结果
		/// </summary>
		/// <param name="timeSpan"></param>
		/// <returns></returns>
		private bool MatchTime(TimeSpan timeSpan)
		{
			// Only the time-of-day part of Time is used as the target; for example, a Time of
			// 00:00:05 with TimeStart means five seconds after start.
			TimeSpan timeValue = Time.TimeOfDay;

			if (mOldMatchStatus == MatchStatus.enum_Matched)
			{
				return false; // 已匹配过的事件不再触发
			}

			// Fires only on an upward crossing. With a 5 s target, a check at 4.9 s sets UnMatch
			// and returns false, and a check at 5.1 s sets Matched and returns true. If the first
			// check already sees a value past the target, the state stays MatchNone and nothing
			// fires. An exactly equal value changes nothing.
			if (timeSpan < timeValue)
			{
				if (mOldMatchStatus == MatchStatus.enum_UnMatch)
				{
					; // stay
				}
				else //将 enum_MatchNone 置为 enum_UnMatch
				{
					mOldMatchStatus = MatchStatus.enum_UnMatch;
				}
			}
			else if (timeSpan > timeValue) //将 enum_UnMatch 升级为 enum_Matched
			{
				if (mOldMatchStatus == MatchStatus.enum_UnMatch)
				{
					mOldMatchStatus = MatchStatus.enum_Matched;
				}
				else
				{
					; // stay
				}
			}

			return mOldMatchStatus == MatchStatus.enum_Matched;
		}

		/// <summary>
		/// 状态重置
		/// </summary>
		public override void Reset()
		{
			// Returning to MatchNone lets the event fire again after the next upward crossing.
			mOldMatchStatus = MatchStatus.enum_MatchNone;
		}

		/// <summary>
		/// 获取显示用字符串
		/// </summary>
		/// <returns></returns>
		public override string GetShowString()
		{
			string str = "";
			switch (EventType)
			{
				case emTimeEventType.TimeAbsolute:
					str = "Time Absolute";
					break;
				case emTimeEventType.TimeStart:
					str = "Time From Start";
					break;
				case emTimeEventType.TimeLastSendBegin:
					str = "Time From Last Send Begin";
					break;
				case emTimeEventType.TimeLastSendEnd:
					str = "Time From Last Send End";
					break;
				case emTimeEventType.TimeLastReceiveBegin:
					str = "Time From Receive Begin";
					break;
				case emTimeEventType.TimeLastReceiveEnd:
					str = "Time From Receive End";
					break;
				default:
					break;
			}

			str += " : Value " + HelpFunction.TimeToStringLong(Time);
			return str;
		}
	}
}

namespace ZigBeeOp.Data
{
	public abstract class LinkData : BaseData
	{
		protected const string tagLinkName = "LinkName";
		protected const string tagType = "Type";
		private const string tagComments = "Comments";

		/// <summary>
		/// Derived from the runtime class name rather than stored; any class not listed reports
		/// ComPort.
		/// </summary>
		public LinkType Type
		{
			get
			{
				LinkType type = LinkType.ComPort;
				switch (this.GetType().Name)
				{
					case "PortData":
						type = LinkType.ComPort;
						break;
					case "UdpData":
						type = LinkType.UDP;
						break;
					case "TcpClientData":
						type = LinkType.TCPClient;
						break;
					case "TcpServerData":
						type = LinkType.TCPServer;
						break;
				}
				return type;
			}
		}

		public string LinkName = null;
		public abstract string GetCommentString(); // for export

		public abstract string GetStatusString();

		public static string[] GetHeaderStrings()
		{
			// Four header entries with a null last entry, while GetItemStrings in the shown
			// subclasses returns three cells.
			return new string[] { tagLinkName, tagType, tagComments, null };
		}
	}
}

namespace ZigBeeOp.Data
{
	public class PortData : LinkData
	{
		public string PortName = null;
		public string Baudrate = null;
		public int ByteSize;
		public System.IO.Ports.Parity Parity;
		public System.IO.Ports.StopBits StopBits;
		public System.IO.Ports.Handshake DataFlowCtrl;
		public string InputBuf = null;
		public string OutputBuf = null;

		/// <summary>
		/// Defaults to the first port the system reports, or an empty string when none exist. The
		/// settings are 9600 baud, 8 data bits, no parity, one stop bit, no handshake and 1024 for
		/// both buffers, with baud and buffer sizes kept as strings.
		/// </summary>
		public PortData()
		{
			//  if No device detected, use empty string, avoid Exception
			string[] names = System.IO.Ports.SerialPort.GetPortNames();
			PortName = (names.Length == 0) ? string.Empty : names[0];
			
			Baudrate = "9600";
			ByteSize = 8;
			Parity = System.IO.Ports.Parity.None;
			StopBits = System.IO.Ports.StopBits.One;
			DataFlowCtrl = System.IO.Ports.Handshake.None;
			InputBuf = "1024";
			OutputBuf = "1024";
		}

		/// <summary>
		/// Uses the same defaults as the parameterless constructor but takes the port name as
		/// given, without asking the system for port names.
		/// </summary>
		public PortData(string name)
		{
			this.PortName = name;
			Baudrate = "9600";
			ByteSize = 8;
			Parity = System.IO.Ports.Parity.None;
			StopBits = System.IO.Ports.StopBits.One;
			DataFlowCtrl = System.IO.Ports.Handshake.None;
			InputBuf = "1024";
			OutputBuf = "1024";
		}

		/// <summary>
		/// Uses the parameterless constructor, so the system port list is read once more before
		/// PortName is overwritten with this object's value.
		/// </summary>
		public override BaseData Copy()
		{
			PortData data = new PortData();
			data.Baudrate = this.Baudrate;
			data.ByteSize = this.ByteSize;
			data.DataFlowCtrl = this.DataFlowCtrl;
			data.InputBuf = this.InputBuf;
			data.LinkName = this.LinkName;
			data.OutputBuf = this.OutputBuf;
			data.Parity = this.Parity;
			data.PortName = this.PortName;
			data.StopBits = this.StopBits;
			return data;
		}

		public override string GetStatusString()
		{
			string str = string.Empty;
			// Stop bits and buffer sizes are left out of the status line.
			str += "Port: " + PortName + " | Baud Rate: " + Baudrate + " | Data Bits: " + ByteSize;
			str += " | Parity: " + Parity.ToString();
			str += " | DTC: " + DataFlowCtrl.ToString();
			return str;
		}

		public override string GetCommentString()
		{
			StringBuilder str = new StringBuilder();
			str.Append(PortName).Append(" | ");
			str.Append(Baudrate).Append(" | ");
			str.Append(ByteSize).Append(" | ");
			str.Append(Parity).Append(" | ");
			str.Append(StopBits).Append(" | ");
			str.Append(DataFlowCtrl).Append(" | ");
			str.Append(InputBuf).Append(" | ");
			str.Append(OutputBuf);
			return str.ToString();
		}

		public static int[] GetDefaultColumnWidths()
		{
			return new int[] { 100, 100, 100, 100, 100, 100, 100, 100, 100 };
		}

		/// <summary>
		/// Nine cells, matching the nine widths from GetDefaultColumnWidths.
		/// </summary>
		public string[] GetItemStrings_Old() // for export
		{
			string[] strings = new string[] 
			{ LinkName, 
				PortName, 
				Baudrate, 
				ByteSize.ToString(), 
				Parity.ToString(), 
				StopBits.ToString(), 
				DataFlowCtrl.ToString(), 
				InputBuf, OutputBuf };
			return strings;
		}

		public override string[] GetItemStrings()
		{
			return new string[] { LinkName, Type.ToString(), GetCommentString() };
		}
	}
}

namespace ZigBeeOp.Data
{
	public class UdpData : LinkData
	{
		public int InPort = 0;
		public int OutPort = 0;
		public string Ip = null;

		/// <summary>
		/// Defaults to the loopback address with InPort 13000 and OutPort 13001.
		/// </summary>
		public UdpData()
		{
			Ip = "127.0.0.1";
			InPort = 13000;
			OutPort = 13001;
		}

		/// <summary>
		/// Copies the address, both ports and LinkName; Type needs no copy because it comes from
		/// the class.
		/// </summary>
		public override BaseData Copy()
		{
			UdpData data = new UdpData();
			data.InPort = this.InPort;
			data.Ip = this.Ip;
			data.LinkName = this.LinkName;
			data.OutPort = this.OutPort;
			return data;
		}

		public override string GetStatusString()
		{
			StringBuilder stb = new StringBuilder();
			stb.Append(LinkName);
			stb.Append(" | ");
			stb.Append(Type);
			stb.Append(" | ");
			stb.Append(Ip).Append(" | In: ");
			stb.Append(InPort).Append(" | Out:  ");
			stb.Append(OutPort);
			return stb.ToString();
		}

		public override string GetCommentString()
		{
			StringBuilder stb = new StringBuilder();
			stb.Append(LinkName).Append(" | ");
			stb.Append(Ip).Append(" | ");
			stb.Append(InPort).Append(" | ");
			stb.Append(OutPort);
			return stb.ToString();
		}

		public override string[] GetItemStrings()
		{
			return new string[] { LinkName, Type.ToString(), GetCommentString() };
		}
	}
}
