using System;
using System.Collections;
using System.Reflection;
using LitJson;

/// <summary>
/// Base of the module data classes. Data and Cache are the shared stores; initData copies a server
/// message into the same-named public fields and properties.
/// </summary>
public class BaseData {
	public static DataManager Data;

	public static CacheData Cache{
		get{
			return CacheData.Instance;
		}
	}

	/// <summary>
	/// Keys without a matching member are skipped, and members the message does not name keep
	/// their values.
	/// </summary>
	public virtual void initData(JsonData data){
		if(data == null || !data.IsObject)return;
		foreach(DictionaryEntry entry in (IDictionary)data){
			string key = entry.Key.ToString();
			JsonData value = (JsonData)entry.Value;
			FieldInfo field = GetType().GetField(key);
			PropertyInfo property = field == null ? GetType().GetProperty(key) : null;
			Type type = field != null ? field.FieldType : property != null && property.CanWrite ? property.PropertyType : null;
			if(type == null)continue;
			object converted = convert(value, type);
			if(field != null){
				field.SetValue(this, converted);
			}else{
				property.SetValue(this, converted, null);
			}
		}
	}

	private static object convert(JsonData value, Type type){
		if(type == typeof(JsonData))return value;
		if(value == null)return null;
		if(type == typeof(JsonData[])){
			JsonData[] list = new JsonData[value.Count];
			for(int i = 0; i < value.Count; i ++){
				list[i] = value[i];
			}
			return list;
		}
		if(type == typeof(string))return value.ToString();
		IJsonWrapper wrapper = value;
		object raw = value.IsInt ? wrapper.GetInt() : value.IsLong ? wrapper.GetLong() : value.IsDouble ? wrapper.GetDouble()
			: value.IsBoolean ? wrapper.GetBoolean() : value.ToString();
		return Convert.ChangeType(raw, type);
	}

	public T json2info<T>(JsonData data){
		return JsonMapper.ToObject<T>(data.ToJson());
	}
}
