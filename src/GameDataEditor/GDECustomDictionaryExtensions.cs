namespace GameDataEditor
{
	using System.Collections.Generic;
	/// <summary>
	/// Typed readers for records stored in dictionaries. Every method always assigns a new,
	/// non-null value, even on failure, and returns false only when an exception was caught.
	/// </summary>
	public static class GDECustomDictionaryExtensions
	{
		//----------------------------------------------------------
		#region GDECarData
		//----------------------------------------------------
		/// <summary>
		/// Tries the get GDECar data.
		/// </summary>
		/// <returns><c>true</c>, if get GDECar data was tryed, <c>false</c> otherwise.</returns>
		/// <param name="key">Key.</param>
		/// <param name="value">Value.</param>
		public static bool TryGetGDECarData<TKey, TValue>(this Dictionary<TKey, TValue> variable, TKey key, out GDECarData value)
		{
			bool result = true;
			// value is created before the lookup, so a missing key returns true with an
			// all-default record rather than false.
			value = new GDECarData();
			try
			{
				TValue temp;
				if(variable.TryGetValue(key, out temp))
				{
					// If the stored value is not a Dictionary<string, object>, the "as" cast
					// yields null and the outcome depends on LoadFromDict; any exception it throws
					// is caught and turned into false.
					value.LoadFromDict(temp as Dictionary<string, object>);
				}
			}
			catch
			{
				result = false;
			}
			return result;
		}
		//----------------------------------------------------
		/// <summary>
		/// Tries the get GDECar data list.
		/// </summary>
		/// <returns><c>true</c>, if get GDECar data list was tryed, <c>false</c> otherwise.</returns>
		/// <param name="key">Key.</param>
		/// <param name="value">Value.</param>
		public static bool TryGetGDECarDataList<TKey, TValue>(this Dictionary<TKey, TValue> variable, TKey key, out List<GDECarData> value)
		{
			bool result = true;
			value = new List<GDECarData>();
			try
			{
				List<string> stringList;
				// If TryGetStringList leaves stringList null, the foreach throws and the method
				// returns false with an empty list.
				variable.TryGetStringList(key, out stringList);
				foreach(string item in stringList)
				{
					Dictionary<string,object> dict;
					// Keys not found by GDEDataManager.Get are skipped rather than added as
					// defaults, unlike the two-dimensional reader.
					if(GDEDataManager.Get(item, out dict))
					{
						GDECarData data = new GDECarData();
						data.LoadFromDict(dict);
						value.Add (data);
					}
				}
			}
			catch
			{
				// An exception partway through keeps the records already added, so on false value
				// may be a partial list.
				result = false;
			}
			return result;
		}

		//----------------------------------------------------
		/// <summary>
		/// Tries the get GDECar data two d list.
		/// </summary>
		/// <returns><c>true</c>, if get GDECar data two d list was tryed, <c>false</c> otherwise.</returns>
		/// <param name="key">Key.</param>
		/// <param name="value">Value.</param>
		public static bool TryGetGDECarDataTwoDList<TKey, TValue>(this Dictionary<TKey, TValue> variable, TKey key, out List<List<GDECarData>> value)
		{
			bool result = true;
			value = new List<List<GDECarData>>();
			try
			{
				List<List<string>> stringTwoDList;
				variable.TryGetStringTwoDList(key, out stringTwoDList);
				GDECarData temp;
				foreach(List<string> list in stringTwoDList)
				{
					List<GDECarData> dataList = new List<GDECarData>();
					foreach(string item in list)
					{
						// Each entry is looked up in GDEDataManager.DataDictionary, not in
						// variable. A missing key still adds a default record, so every inner list
						// keeps the same length as its key list.
						TryGetGDECarData(GDEDataManager.DataDictionary, item, out temp);
						dataList.Add(temp);
					}
					value.Add(dataList);
				}
			}
			catch
			{
				result = false;
			}
			return result;
		}
		#endregion
		//----------------------------------------------------------
		#region GDELevelUpData
		//----------------------------------------------------
		/// <summary>
		/// Tries the get GDELevelUp data.
		/// </summary>
		/// <returns><c>true</c>, if get GDELevelUp data was tryed, <c>false</c> otherwise.</returns>
		/// <param name="key">Key.</param>
		/// <param name="value">Value.</param>
		public static bool TryGetGDELevelUpData<TKey, TValue>(this Dictionary<TKey, TValue> variable, TKey key, out GDELevelUpData value)
		{
			bool result = true;
			// value is created before the lookup, so a missing key returns true with an
			// all-default record rather than false.
			value = new GDELevelUpData();
			try
			{
				TValue temp;
				if(variable.TryGetValue(key, out temp))
				{
					value.LoadFromDict(temp as Dictionary<string, object>);
				}
			}
			catch
			{
				result = false;
			}
			return result;
		}
		//----------------------------------------------------
		/// <summary>
		/// Tries the get GDELevelUp data list.
		/// </summary>
		/// <returns><c>true</c>, if get GDELevelUp data list was tryed, <c>false</c> otherwise.</returns>
		/// <param name="key">Key.</param>
		/// <param name="value">Value.</param>
		public static bool TryGetGDELevelUpDataList<TKey, TValue>(this Dictionary<TKey, TValue> variable, TKey key, out List<GDELevelUpData> value)
		{
			bool result = true;
			value = new List<GDELevelUpData>();
			try
			{
				List<string> stringList;
				// If TryGetStringList leaves stringList null, the foreach throws and the method
				// returns false with an empty list.
				variable.TryGetStringList(key, out stringList);
				foreach(string item in stringList)
				{
					Dictionary<string,object> dict;
					// Keys not found by GDEDataManager.Get are skipped, so the result can be
					// shorter than the stored key list.
					if(GDEDataManager.Get(item, out dict))
					{
						GDELevelUpData data = new GDELevelUpData();
						data.LoadFromDict(dict);
						value.Add (data);
					}
				}
			}
			catch
			{
				result = false;
			}
			return result;
		}

		//----------------------------------------------------
		/// <summary>
		/// Tries the get GDELevelUp data two d list.
		/// </summary>
		/// <returns><c>true</c>, if get GDELevelUp data two d list was tryed, <c>false</c> otherwise.</returns>
		/// <param name="key">Key.</param>
		/// <param name="value">Value.</param>
		public static bool TryGetGDELevelUpDataTwoDList<TKey, TValue>(this Dictionary<TKey, TValue> variable, TKey key, out List<List<GDELevelUpData>> value)
		{
			bool result = true;
			value = new List<List<GDELevelUpData>>();
			try
			{
				List<List<string>> stringTwoDList;
				variable.TryGetStringTwoDList(key, out stringTwoDList);
				GDELevelUpData temp;
				foreach(List<string> list in stringTwoDList)
				{
					List<GDELevelUpData> dataList = new List<GDELevelUpData>();
					foreach(string item in list)
					{
						// Each entry is looked up in GDEDataManager.DataDictionary, not in
						// variable; missing keys add default records, so positions line up with
						// the stored grid.
						TryGetGDELevelUpData(GDEDataManager.DataDictionary, item, out temp);
						dataList.Add(temp);
					}
					value.Add(dataList);
				}
			}
			catch
			{
				result = false;
			}
			return result;
		}
		#endregion
		//----------------------------------------------------------
		#region GDEMissionData
		//----------------------------------------------------
		/// <summary>
		/// Tries the get GDEMission data.
		/// </summary>
		/// <returns><c>true</c>, if get GDEMission data was tryed, <c>false</c> otherwise.</returns>
		/// <param name="key">Key.</param>
		/// <param name="value">Value.</param>
		public static bool TryGetGDEMissionData<TKey, TValue>(this Dictionary<TKey, TValue> variable, TKey key, out GDEMissionData value)
		{
			bool result = true;
			// value is created before the lookup, so a missing key returns true with an
			// all-default record rather than false.
			value = new GDEMissionData();
			try
			{
				TValue temp;
				if(variable.TryGetValue(key, out temp))
				{
					value.LoadFromDict(temp as Dictionary<string, object>);
				}
			}
			catch
			{
				result = false;
			}
			return result;
		}
		//----------------------------------------------------
		/// <summary>
		/// Tries the get GDEMission data list.
		/// </summary>
		/// <returns><c>true</c>, if get GDEMission data list was tryed, <c>false</c> otherwise.</returns>
		/// <param name="key">Key.</param>
		/// <param name="value">Value.</param>
		public static bool TryGetGDEMissionDataList<TKey, TValue>(this Dictionary<TKey, TValue> variable, TKey key, out List<GDEMissionData> value)
		{
			bool result = true;
			value = new List<GDEMissionData>();
			try
			{
				List<string> stringList;
				variable.TryGetStringList(key, out stringList);
				foreach(string item in stringList)
				{
					Dictionary<string,object> dict;
					// Keys not found by GDEDataManager.Get are skipped, so the result can be
					// shorter than the stored key list.
					if(GDEDataManager.Get(item, out dict))
					{
						GDEMissionData data = new GDEMissionData();
						data.LoadFromDict(dict);
						value.Add (data);
					}
				}
			}
			catch
			{
				result = false;
			}
			return result;
		}

		//----------------------------------------------------
		/// <summary>
		/// Tries the get GDEMission data two d list.
		/// </summary>
		/// <returns><c>true</c>, if get GDEMission data two d list was tryed, <c>false</c> otherwise.</returns>
		/// <param name="key">Key.</param>
		/// <param name="value">Value.</param>
		public static bool TryGetGDEMissionDataTwoDList<TKey, TValue>(this Dictionary<TKey, TValue> variable, TKey key, out List<List<GDEMissionData>> value)
		{
			bool result = true;
			value = new List<List<GDEMissionData>>();
			try
			{
				List<List<string>> stringTwoDList;
				variable.TryGetStringTwoDList(key, out stringTwoDList);
				GDEMissionData temp;
				foreach(List<string> list in stringTwoDList)
				{
					List<GDEMissionData> dataList = new List<GDEMissionData>();
					foreach(string item in list)
					{
						// Each entry is looked up in GDEDataManager.DataDictionary, not in
						// variable; missing keys add default records, so positions line up with
						// the stored grid.
						TryGetGDEMissionData(GDEDataManager.DataDictionary, item, out temp);
						dataList.Add(temp);
					}
					value.Add(dataList);
				}
			}
			catch
			{
				result = false;
			}
			return result;
		}
		#endregion
	}
}
