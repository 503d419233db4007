/*
 * Fires one fixed send item when its trigger event matches a message. Unless IsAlways is set, only
 * the first match counts; mMatchedTimes records matches until Reset clears it and resets the
 * trigger. GetSendData pairs the item with DelayTime, and GetShowString and GetItemStrings build
 * the table row.
 */
using System;
using System.Windows.Forms;

namespace ZigBeeOp.Data {
	public class SingleRule: BaseRule {
		private const string tagIsValid = "IsValid";
		private const string tagName = "Name";
		private const string tagEvent = "Event";
		private const string tagEventPara = "EventPara";
		private const string tagSendData = "SendData";
		private const string tagDelayTime = "DelayTime";
		private const string tagAlways = "Always";
	
		public string Name;
		public Event TriggerEvent;
		public bool IsAlways;
		public CommonData theSendData;
		public CommonData theSpecData;
		public bool IsDelay;
		public int DelayTime;
		/// <summary>
		/// Number of successful matches since the last Reset.
		/// </summary>
		private int mMatchedTimes;

		public SingleRule() {
			Name = "";
			IsAlways = false;
			theSendData = new CommonData();
			IsDelay = false;
			DelayTime = 0;
		}

		public SingleRule(string name) {
			Name = name;
			IsAlways = false;
			theSendData = new CommonData();
			IsDelay = false;
			DelayTime = 0;
		}

		public override BaseData Copy() {
			SingleRule newRule = new SingleRule();
			newRule.Name = this.Name;
			newRule.IsAlways = this.IsAlways;
			newRule.theSendData = this.theSendData.Copy() as CommonData;
			newRule.IsDelay = this.IsDelay;
			newRule.DelayTime = this.DelayTime;

			return newRule;
		}

		public override BaseRule Edit() {
			throw new NotImplementedException();
		}

		public override BaseRule Clone() {
			return new SingleRule();
		}
		
		public override void Reset() {
			if (TriggerEvent != null) {
				TriggerEvent.Reset();
			}
			mMatchedTimes = 0;
		}

		public override bool Match(AutoSendMessage msg) {
			bool result = false;

			// A non-repeating rule that has already matched rejects every later message.
			if (!IsAlways && mMatchedTimes != 0) {
				return result;
			}
			
			// With no TriggerEvent the rule never matches.
			if (TriggerEvent != null) {
				result = TriggerEvent.Match(msg);
				if (result) {
					TriggerEvent.Reset();
				}
			}
			if (result) {
				mMatchedTimes++;
			}
			return result;
		}

		public override ST_SendData GetSendData() {
			return new ST_SendData(theSendData, DelayTime);
		}
		
		public override string RuleName {
			get {
				return Name;
			}
			set {
				this.Name = value;
			}
		}


		public override string GetShowString() {
			// A rule without a trigger shows an empty description; otherwise the text is the
			// event, a bar, then the send format and its quoted view text.
			if (TriggerEvent == null) {
				return "";
			}

			string sEvent = TriggerEvent.GetShowString() + " | ";
			string sSendData = theSendData.Format.ToString() + " \"" + theSendData.GetViewString() + "\"";

			return sEvent + sSendData;
		}

		public override string[] GetItemStrings() {
			// The first cell holds a space for valid rules and is empty otherwise.
			return new string[] { IsValid ? " " : "", RuleName, "Single", GetShowString() };
		}


	}
}
