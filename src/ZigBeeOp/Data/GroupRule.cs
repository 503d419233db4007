/*
 * Steps through a list of send items using three trigger events: a start event arms the group,
 * each step event advances to the next item, and a stop event disarms it, as does reaching the
 * last item without looping. Match updates mCurrent and mIsBegin, and GetSendData then reads the
 * item at mCurrent, so GetSendData should follow a true Match. Reset disarms the group and resets
 * all three events.
 */
using System;

namespace ZigBeeOp.Data {
	//Start = 0;	Step = 1;	Stop = 2;
	public class GroupRule: BaseRule {
		private const string tagIsValid = "IsValid";
		private const string tagName = "Name";
		private const string tagStartEvent = "StartEvent";
		private const string tagStepEvent = "StepEvent";
		private const string tagStopEvent = "StopEvent";
		private const string tagEvent = "Event";
		private const string tagEventPara = "EventPara";
		private const string tagDelayTime = "DelayTime";
		private const string tagSendDataCollection = "SendDataCollection";
		private const string tagSendData = "SendData";
		private const string tagIsLoop = "IsLoop";
		public string Name;
		public Event StartEvent;
		public Event StepEvent;
		public Event StopEvent;
		public int StartDelayTime;
		public int StepDelayTime;
		public int StopDelayTime;
		public bool IsLoop;
		public BaseList SendDataList = new BaseList();
		public bool IsSetStopEvent;
		
		/// <summary>
		/// Index of the item GetSendData returns; set to -1 when the group stops.
		/// </summary>
		private int mCurrent;
		private bool mIsBegin;
		/// <summary>
		/// Per-phase delay flags backing isStartDelay, isStepDelay and isStopDelay, indexed as in
		/// the note above the class.
		/// </summary>
		private bool[] mIsDelay = new bool[3];

		public GroupRule() {

		}

		public GroupRule(string name) {
			Name = name;
		}
	
		public override BaseData Copy() {
			throw new NotImplementedException();
		}

		public override string[] GetItemStrings() {
			return new string[] { IsValid ? " " : "", RuleName, "Group", GetShowString() };
		}
		
		public override BaseRule Edit() {
			throw new NotImplementedException();
		}

		public override BaseRule Clone() {
			return new GroupRule();
		}

		/// <summary>
		/// Example with three items and no loop: a start match sets mCurrent to 0 and returns true;
		/// two step matches move it to 1, then 2; the next call sees the last index and stops,
		/// returning false. With no StartEvent, calls go straight to stepping.
		/// </summary>
		public override bool Match(AutoSendMessage msg) {
			bool result = false;
			
			if (SendDataList.IsEmpty()) {
				return result;
			}
			if (!mIsBegin && StartEvent != null) {
				result = StartEvent.Match(msg);
				mIsBegin = result;
				if (mIsBegin) {
					mCurrent = 0;
				}
			} else {
				bool bStop = false;
				if (StopEvent != null) {
					bStop = StopEvent.Match(msg);
				}
				if(mCurrent == SendDataList.GetItemCount() - 1 && IsLoop == false) {
					bStop = true;
				}
				if (bStop) {
					mIsBegin = false;
					mCurrent = -1;
				}
				if (!bStop) {
					result = MatchStep(msg);
				}
			}
			return result;
		}

		private bool MatchStep(AutoSendMessage msg) {
			bool result = false;
			// Without a StepEvent the group never advances.
			if (StepEvent != null) {
				result = StepEvent.Match(msg);
				if (result) {
					StepEvent.Reset();
					mCurrent++;
					// When looping, stepping past the last item wraps to the first, so GetSendData
					// then applies StartDelayTime.
					if (mCurrent == SendDataList.GetItemCount()) {
						mCurrent = 0;
					}
				}
			}
			return result;
		}

		public override ST_SendData GetSendData() {
			int delayTime = 0;

			if (mCurrent == 0) {
				delayTime = StartDelayTime;
			} else {
				delayTime = StepDelayTime;
			}
			CommonData data = (CommonData)(SendDataList.GetItem(mCurrent));
			return new ST_SendData(data, delayTime);
		}

		public BaseList DataList {
			get {
				return SendDataList;
			}
			set {
				SendDataList = value;
			}
		}
		public bool isStartDelay {
			get {
				return mIsDelay[0];
			}
			set {
				mIsDelay[0] = value;
			}
		}

		public bool isStepDelay {
			get {
				return mIsDelay[1];
			}
			set {
				mIsDelay[1] = value;
			}
		}

		public bool isStopDelay {
			get {
				return mIsDelay[2];
			}
			set {
				mIsDelay[2] = value;
			}
		}

		public override string RuleName {
			get {
				return this.Name;
			}
			set {
				this.Name = value;
			}
		}

		public override string GetShowString() {
			return "Items Count:" + SendDataList.GetItemCount();
		}
		
		public override void Reset() {
			mIsBegin = false;
			if (StartEvent != null) {
				StartEvent.Reset();
			}
			if (StopEvent != null) {
				StopEvent.Reset();
			}
			if (StepEvent != null) {
				StepEvent.Reset();
			}
		}
	}
}
