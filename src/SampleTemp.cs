/*
 * Models a temperature profile from a sensor chain: ZamerTemp stores one depth and temperature
 * pair, and SampleTemp holds a list of them with an object name, chain number and time. Profiles
 * come from a device buffer, a saved-file buffer or a ThermoChainRecord, and GetByteBuffer writes
 * the file form. GetTemp interpolates between neighbouring depths and underlies the averaged
 * temperature and the resampling in CorrectDeeps; these, like T0Deep, assume the list is sorted by
 * increasing depth. A chart series bound to the list is built lazily and kept in step with
 * visibility, colour and resampling.
 */
using DevExpress.XtraCharts;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;

namespace SmartView {
	[Serializable]
	public struct ZamerTemp {
		/// <summary>
		/// Depth is rounded to two decimals on every get and set; temperature is rounded only by
		/// the float constructor.
		/// </summary>
		float deep, temp;
		public float Deep { get { return (float)Math.Round(deep, 2); } set { deep = (float)Math.Round(value, 2); } }
		public float Temp { get { return temp; } set { temp = value; } }

		public ZamerTemp(float deep_, float temp_) {
			this.temp = (float)Math.Round(temp_, 2);
			this.deep = (float)Math.Round(deep_, 2);
		}
		/// <summary>
		/// Reads one packed measurement. The 4-byte form is two Int16 hundredths, temperature
		/// first, so -125 gives -1.25. The 8-byte form is two floats, also divided by 100. Any
		/// other size gives a zero pair.
		/// </summary>
		public ZamerTemp(byte[] buffer, int start_index, int countByte) {
			if (countByte == 4) {
				Int16 t, d;
				t = BitConverter.ToInt16(buffer, start_index);
				d = BitConverter.ToInt16(buffer, start_index + 2);
				this.temp = t / 100.0F;
				this.deep = d / 100.0F;
			} else if (countByte == 8) {
				this.temp = BitConverter.ToSingle(buffer, start_index) / 100.0F;
				this.deep = BitConverter.ToSingle(buffer, start_index + 4) / 100.0F;
			} else {
				this.temp = 0.0F;
				this.deep = 0.0F;
			}
		}
		/// <summary>
		/// Always writes the 8-byte form, times 100, so the countByte 8 constructor reads the same
		/// values back.
		/// </summary>
		public byte[] GetByteBuffer() {
			byte[] buffer = new byte[8];
			BitConverter.GetBytes(temp * 100.0F).CopyTo(buffer, 0);
			BitConverter.GetBytes(deep * 100.0F).CopyTo(buffer, 4);
			return buffer;
		}
	}

	[Serializable]
	public class SampleTemp {
		[NonSerialized]
		System.Text.Encoding cp1251 = Encoding.GetEncoding(1251);

		System.Drawing.Color intColor;
		bool enable = false;
		byte[] nameObjectByte;
		uint numString;
		ushort countSens;
		DateTime time;
		[NonSerialized]
		Series series;

		public float DeepIntegral { get; set; }

		/// <summary>
		/// A profile with no sensors, or with the MinValue time left by an impossible device date,
		/// counts as empty.
		/// </summary>
		public bool IsEmpty {
			get {
				if (countSens == 0)
					return true;
				if (Time == DateTime.MinValue)
					return true;
				return false;
			}
		}		
		public bool enableGraph {
			get {
				return enable;
			}
			set {
				enable = value;
				if (series != null)
					series.Visible = enable;
			}
		}

		/// <summary>
		/// Averages interpolated temperature from DeepIntegral down to the last listed depth. A NaN
		/// or infinite start is reset to 0. With no measurement at or below the start the result is
		/// NaN, and a start equal to the last depth returns the single value.
		/// </summary>
		public float IntegralTemp	{
			get {
				if (float.IsNaN(DeepIntegral) || float.IsInfinity(DeepIntegral))
					DeepIntegral = 0.0F;
				List<ZamerTemp> deeper = dataList.FindAll(x => x.Deep >= DeepIntegral);
				if (deeper.Count == 0)
					return float.NaN;
				float z_start = DeepIntegral;
				float z_finish = dataList.Last().Deep;
				float dh;
				//адаптивный шаг по глубине

				if (z_start == z_finish)
					return GetTemp(z_start);
				else {
					// The step dh is the smallest positive gap among the start, the deeper
					// measurements and the last depth. Example: start 0 and depths 0.5, 1, 2 give
					// dh 0.5, n 4 and h 0.5, so readings at 0, 0.5, 1, 1.5 and 2 are averaged and
					// rounded to one decimal.
					if (deeper.Count == 0)
						dh = (z_finish - z_start) / 2.0F;
					else if (deeper.Count == 1)
						dh = (z_finish - deeper[0].Deep) > (deeper[0].Deep - z_start) ? (deeper[0].Deep - z_start) : (z_finish - deeper[0].Deep);
					else {
						dh = deeper[0].Deep - z_start > 0 ? deeper[0].Deep - z_start : 10000000.0F;
						for (int i = 1; i < deeper.Count; i++) {
							if (deeper[i].Deep - deeper[i - 1].Deep < dh && (deeper[i].Deep - deeper[i - 1].Deep > 0))
								dh = deeper[i].Deep - deeper[i - 1].Deep;
						}
						if (z_finish - deeper.Last().Deep < dh && z_finish - deeper.Last().Deep > 0)
							dh = z_finish - deeper.Last().Deep;
					}
					// With no positive gap, half the span is used as the step.
					if (dh == 0)
						dh = (z_finish - z_start) / 2.0F;
					int n = (int)Math.Round((z_finish - z_start) / dh);
					float h = (z_finish - z_start) / n;
					float dT = 0;
					int points = 0;
					while (z_start <= z_finish) {
						dT += GetTemp(z_start);
						points++;
						z_start += h;
					}
					dT /= points;
					return System.Convert.ToSingle(Math.Round(dT, 1));
				}
			}
		}

		/// <summary>
		/// Setting the colour goes through Series, which builds the series if it does not exist
		/// yet.
		/// </summary>
		public System.Drawing.Color color {
			get {
				return intColor;

			}
			set {
				intColor = value;
				((DevExpress.XtraCharts.ScatterLineSeriesView)Series.View).Color = intColor;
			}
		}
		/// <summary>
		/// Stored as exactly 32 bytes in code page 1251: longer names are cut and shorter ones
		/// zero-padded, and the getter drops trailing zeros.
		/// </summary>
		public string NameObject
		{
			get {
				string str = cp1251.GetString(nameObjectByte);
				return str.TrimEnd('\0');
			}
			set {
				byte[] strB = cp1251.GetBytes(value);
				nameObjectByte = new byte[32];
				for (int i = 0; i < 32; i++) {
					if (i < strB.Length)
						nameObjectByte[i] = strB[i];
					else
						nameObjectByte[i] = 0;
				}
			}
		}
		public uint NumString {
			get {
				return numString;
			}
			set {
				numString = value;
			}
		}		
		/// <summary>
		/// Refreshed only by the constructors and UpdateCountSens, so after DataList is edited it
		/// can differ from the list length.
		/// </summary>
		public ushort CountSens {
			get {
				return countSens;
			}
		}
		public DateTime Time
		{
			get {
				return time;
			}
			set {
				time = value;
			}
		}
		public List<ZamerTemp> DataList {
			get {
				return dataList;
			}
			set {
				dataList = value;
			}
		}
		/// <summary>
		/// возвращает температуру на глубине deep_. B случае отсутствия замера возвращает float.NaN
		/// </summary>
		/// <param name="deep_"></param>
		/// <returns></returns>
		public float GetTempAtDeep(float deep_) {
			// Compares exactly against the two-decimal rounded Deep; GetTemp gives interpolated
			// values instead.
			var index = DataList.FindIndex(x => x.Deep == deep_);
			if (index > -1)
				return DataList[index].Temp;
			else
				return float.NaN;
		}

		/// <summary>
		/// Built once from the current name and time and bound to dataList; RenewSeries clears it
		/// so the next access rebuilds it.
		/// </summary>
		public DevExpress.XtraCharts.Series Series {
			get {
				if (series == null) {
					series = new DevExpress.XtraCharts.Series(NameObject + " " + Time.ToString("dd.MM.yy HH:mm"), DevExpress.XtraCharts.ViewType.ScatterLine);
					series.DataSource = dataList;
					series.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
					series.ArgumentDataMember = "deep";
					series.ValueScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
					series.ValueDataMembers.AddRange(new string[] { "temp" });
					series.CrosshairLabelPattern = "{V:n1}°C";
					series.Visible = enable;
					((DevExpress.XtraCharts.ScatterLineSeriesView)Series.View).Color = intColor;
				}
				return series;
			}
		}
		public void RenewSeries() {
			series = null;
		}

		/// <summary>
		/// Resamples at the given depths in order. Each depth up to the last measured one gets an
		/// interpolated temperature. The first depth beyond it adds the original last measurement,
		/// unless that depth is present, and ends the loop. Example: data at 0 to 5 and targets 1,
		/// 2.5, 6, 7 give 1, 2.5 and 5.
		/// </summary>
		public void CorrectDeeps(List<correctDeep> deeps) {
			List<ZamerTemp> newList = new List<ZamerTemp>();
			foreach (correctDeep cd in deeps) {
				if (cd.Deep <= dataList[dataList.Count - 1].Deep)
					newList.Add(new ZamerTemp(cd.Deep, GetTemp(cd.Deep)));
				else {
					if (!newList.Exists(x => x.Deep == dataList[dataList.Count - 1].Deep))
						newList.Add(new ZamerTemp(dataList[dataList.Count - 1].Deep, dataList[dataList.Count - 1].Temp));
					break;
				}
			}
			// Rebinds the series and refreshes the count so both match the resampled list.
			dataList = newList;
			if (series != null)
				series.DataSource = dataList;
			UpdateCountSens();
		}

		public List<ZamerTemp> dataList = new List<ZamerTemp>();

		public SampleTemp() {
			series = null;
			intColor = Color.White;
			enable = false;
			NameObject = string.Empty;
			numString = 0;
			countSens = 0;
			time = DateTime.MinValue;
			dataList = new List<ZamerTemp>();
		}
		/// <summary>
		/// Uses the record's name bytes as given and starts with no measurements.
		/// </summary>
		public SampleTemp(ThermoChainRecord tr) {
			intColor = Color.White;
			enable = true;
			nameObjectByte = tr.obj_name;
			numString = tr.chainID;
			countSens = tr.sensorCount;
			time = new DateTime(tr.dateTime.year, tr.dateTime.mon,
				tr.dateTime.day, tr.dateTime.tm_hour, tr.dateTime.tm_min, 0);
			dataList = new List<ZamerTemp>();
		}
		/// <summary>
		/// File layout: ARGB colour at 0, enable flag at 4, name at 5, chain number at 37, count at
		/// 41, ticks at 43, then records from 51 and the DeepIntegral float. A buffer ending before
		/// that float gives 0.
		/// </summary>
		public SampleTemp(byte[] buffer, bool fromFile, int countByteZamer) {
			if (fromFile) {
				nameObjectByte = new byte[32];
				dataList = new List<ZamerTemp>();
				intColor = Color.FromArgb(BitConverter.ToInt32(buffer, 0));
				enable = BitConverter.ToBoolean(buffer, 4);
				for (int i = 0; i < 32; i++) {
					nameObjectByte[i] = buffer[i + 5];
				}
				numString = BitConverter.ToUInt32(buffer, 32 + 5);
				countSens = BitConverter.ToUInt16(buffer, 36 + 5);
				time = new DateTime(BitConverter.ToInt64(buffer, 38 + 5));
				for (int i = 0; i < countSens; i++) {
					dataList.Add(new ZamerTemp(buffer, 46 + 5 + i * countByteZamer, countByteZamer));
				}
				try {
					DeepIntegral = BitConverter.ToSingle(buffer, 46 + 5 + countSens * countByteZamer);
				} catch {
					DeepIntegral = 0;
				}
			} else {
				// Device layout: name, number at 32, count at 36, hour, minute, day and month
				// bytes at 38 to 41, ushort year at 42, records from 44. Any exception silently
				// stops parsing.
				try {
					nameObjectByte = new byte[32];
					for (int i = 0; i < 32; i++) {
						nameObjectByte[i] = buffer[i];
					}
					numString = BitConverter.ToUInt32(buffer, 32);
					countSens = BitConverter.ToUInt16(buffer, 36);
					int hour = buffer[38];
					//костыль
					while (hour >= 24) {
						hour = hour - 24;
					}					
					int minute = buffer[39];
					int day = buffer[40];
					int month = buffer[41];
					int year = BitConverter.ToUInt16(buffer, 42);
					// An impossible date leaves MinValue, which makes IsEmpty true.
					try {
						time = new DateTime(year, month, day, hour, minute, 0);
					} catch {
						time = DateTime.MinValue;
					}
					for (int i = 0; i < CountSens; i++) {
						dataList.Add(new ZamerTemp(buffer, 44 + i * countByteZamer, countByteZamer));
					}
				} catch {

				}
			}
		}

		/// <summary>
		/// Returns the zero crossing of the first neighbour pair going from at least 0 to at most
		/// 0, rounded to one decimal, or NaN if there is none. Example: (2, 1) and (4, -1) give 4 -
		/// (-1 × 2 / -2) = 3.
		/// </summary>
		public float T0Deep {
			get {
				for (int i = 0; i < DataList.Count - 1; i++) {
					if (dataList[i].Temp >= 0 && dataList[i + 1].Temp <= 0) {
						float z1 = dataList[i].Deep;
						float t1 = dataList[i].Temp;
						float z2 = dataList[i + 1].Deep;
						float t2 = dataList[i + 1].Temp;
						float z0 = z2 - (t2 * (z2 - z1) / (t2 - t1));
						return System.Convert.ToSingle(Math.Round(z0, 1));
					}
				}
				return float.NaN;
			}
		}

		/// <summary>
		/// Always writes 8-byte records, so this form reads back with countByteZamer 8; size is 55
		/// + 8 × count, 79 bytes for three.
		/// </summary>
		public byte[] GetByteBuffer() {
			UpdateCountSens();
			byte[] buffer = new byte[46 + 5 + 4 + 8 * countSens];
			BitConverter.GetBytes(intColor.ToArgb()).CopyTo(buffer, 0);
			BitConverter.GetBytes(enable).CopyTo(buffer, 4);
			nameObjectByte.CopyTo(buffer, 5);
			BitConverter.GetBytes(numString).CopyTo(buffer, 32 + 5);
			BitConverter.GetBytes(countSens).CopyTo(buffer, 36 + 5);
			BitConverter.GetBytes(time.Ticks).CopyTo(buffer, 38 + 5);
			for (int i = 0; i < countSens; i++) {
				dataList[i].GetByteBuffer().CopyTo(buffer, 46 + 5 + i * 8);
			}
			BitConverter.GetBytes(DeepIntegral).CopyTo(buffer, 46 + 5 + 8 * countSens);
			return buffer;
		}

		public void UpdateCountSens() {
			countSens = System.Convert.ToUInt16(dataList.Count);
		}

		/// <summary>
		/// Returns NaN for an empty list or a negative depth, and the only temperature for one
		/// entry. Beyond either end it extends the end segment; otherwise it interpolates within
		/// the bracketing pair.
		/// </summary>
		public float GetTemp(float deep) {
			int n = dataList.Count - 1;
			if (dataList.Count == 0 || deep < 0) {
				return float.NaN;
			}
			else if (dataList.Count == 1) {
				return dataList[0].Temp;
			}
			else if (dataList[0].Deep > deep) {
				return GetIntropolation(dataList[0].Deep, dataList[1].Deep, dataList[0].Temp, dataList[1].Temp, deep);
			}
			else if (dataList[n].Deep < deep) {
				return GetIntropolation(dataList[n - 1].Deep, dataList[n].Deep, dataList[n - 1].Temp, dataList[n].Temp, deep);
			}
			else if (dataList[n].Deep == deep) {
				return dataList[n].Temp;
			} else {
				for (int i = 0; i < dataList.Count - 1; i++) {
					if ((dataList[i].Deep <= deep) && (dataList[i + 1].Deep > deep)) {
						return GetIntropolation(dataList[i].Deep, dataList[i + 1].Deep, dataList[i].Temp, dataList[i + 1].Temp, deep);
					}
				}
				return float.NaN;
			}
		}

		/// <summary>
		/// Straight-line value at X3; (1, 2) and (3, -2) at 2 give -4 × 1 / 2 + 2 = 0.
		/// </summary>
		static float GetIntropolation(float X1, float X2, float Y1, float Y2, float X3) {
			float dY = (Y2 - Y1);
			float dX = (X3 - X1);
			float dD = (X2 - X1);
			float Y3 = (dY * dX / dD) + Y1;
			return Y3;
		}
	}
}
