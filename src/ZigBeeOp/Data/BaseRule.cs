/*
 * Abstract base for auto-send rules: subclasses test messages with Match, then supply data via
 * GetSendData, and render table rows aligned with the shared headers and widths.
 */
using System;


namespace ZigBeeOp.Data
{
	public abstract class BaseRule: BaseData
	{
		public bool IsValid;

		public bool IsRuleValid {
			get {
				return IsValid;
			}
			set {
				this.IsValid = value;
			}
		}

		public abstract string RuleName {
			get;
			set;
		}

		public static string[] GetHeaderStrings() {
			return new string[] { "Valid", "Name", "Type", "Comment" };
		}

		/// <summary>
		/// Widths align one-to-one with GetHeaderStrings.
		/// </summary>
		public static int[] GetDefaultColumnWidths() {
			return new int[] { 70, 100, 100, 400 };
		}

		public virtual void Reset() {
		}

		public abstract BaseRule Edit();
		public abstract BaseRule Clone();
		public abstract bool Match(AutoSendMessage msg);
		public abstract ST_SendData GetSendData();
		public abstract string GetShowString();
	}
}
