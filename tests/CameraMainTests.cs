using System;
using System.Collections;
using System.IO;
using Xunit;

public class CameraMainTests
{
	/// <summary>
	/// Seven one-key objects, which jsonDecode merges into one Hashtable, so Count is 7.
	/// </summary>
	const string Sample = "[{\"secondaryType\":\"4096\"},{\"primaryName\":\"None (touchscreen)\"},{\"highPriority\":\"1\"},{\"secondaryIndex\":\"0\"},{\"primaryIndex\":\"0\"},{\"secondaryName\":\"None\"},{\"primaryType\":\"1\"}]";

	static void AssertDropdowns(int primary, int secondary, int priority)
	{
		Assert.Equal(new[] { primary, secondary, priority }, new[] { Scene.Dropdown("DropdownPrimary").value, Scene.Dropdown("DropdownSecondary").value, Scene.Dropdown("DropdownPriority").value });
	}

	static string SetConfig(string json)
	{
		string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
		// With null no file is written, so the plugin reloads an empty config.
		if (json != null)
		{
			File.WriteAllText(path, json);
		}
		Environment.SetEnvironmentVariable("RENRERA_CONFIG", path);
		return path;
	}

	[Fact]
	public void JsonDecodeReadsTheSampleAndJsonEncodeRoundTrips()
	{
		CameraMain main = new CameraMain();
		Hashtable h = main.jsonDecode(Sample);
		Assert.Equal(7, h.Count);
		Assert.Equal("None (touchscreen)", h["primaryName"]);
		Assert.Equal("4096", h["secondaryType"]);
		Hashtable back = main.jsonDecode(main.jsonEncode(h));
		Assert.Equal(h.Count, back.Count);
		foreach (DictionaryEntry entry in h)
		{
			Assert.Equal(entry.Value, back[entry.Key]);
		}
	}

	[Fact]
	public void OffAndroidStartAndFocusPutTheDefaults()
	{
		CameraMain main = Scene.Open(true);
		// With no saved config the dropdowns show their first options, except priority, which is
		// High at index 1.
		AssertDropdowns(0, 0, 1);
		Scene.Dropdown("DropdownPrimary").value = 3;
		Scene.Dropdown("DropdownPriority").value = 0;
		main.OnApplicationFocus(true);
		AssertDropdowns(0, 0, 1);
	}

	/// <summary>
	/// Indexes 2 and 5 have the same caption and expect the same type, 4128.
	/// </summary>
	[Theory]
	[InlineData(0, 4097)]
	[InlineData(1, 4100)]
	[InlineData(2, 4128)]
	[InlineData(3, 4104)]
	[InlineData(4, 4112)]
	[InlineData(5, 4128)]
	public void SaveShowsTheConfigWithTheEquipmentType(int primary, int equipmentType)
	{
		CameraMain main = Scene.Open(true);
		Scene.Dropdown("DropdownPrimary").value = primary;
		Scene.Dropdown("DropdownPriority").value = 0;
		main.OnSaveChanges();
		Assert.StartsWith("wc [", Scene.DebugText());
		// Substring(3) strips the "wc " prefix and leaves the JSON.
		Hashtable h = main.jsonDecode(Scene.DebugText().Substring(3));
		// There are six keys here, with equipmentType in place of Sample's primaryType and
		// secondaryType.
		Assert.Equal(6, h.Count);
		Assert.Equal(primary.ToString(), h["primaryIndex"]);
		Assert.Equal(Scene.Dropdown("DropdownPrimary").captionText.text, h["primaryName"]);
		Assert.Equal("0", h["secondaryIndex"]);
		Assert.Equal("None", h["secondaryName"]);
		Assert.Equal("0", h["highPriority"]);
		Assert.Equal(equipmentType.ToString(), h["equipmentType"]);
	}

	[Fact]
	public void OnTheDeviceStartLoadsTheSavedConfig()
	{
		string saved = "[{\"primaryIndex\":\"4\"},{\"secondaryIndex\":\"0\"},{\"highPriority\":\"0\"}]";
		SetConfig(saved);
		Scene.Open(false);
		Assert.Equal(saved, Scene.DebugText());
		AssertDropdowns(4, 0, 0);
		SetConfig(null);
		Scene.Open(false);
		AssertDropdowns(0, 0, 1);
	}

	[Fact]
	public void OnTheDeviceSaveIsLoadedBackOnFocus()
	{
		string path = SetConfig(null);
		CameraMain main = Scene.Open(false);
		Scene.Dropdown("DropdownPrimary").value = 2;
		Scene.Dropdown("DropdownPriority").value = 0;
		main.OnSaveChanges();
		// The dropdowns change after saving, so the focus check passes only if the values come
		// back from the file.
		Scene.Dropdown("DropdownPrimary").value = 0;
		Scene.Dropdown("DropdownPriority").value = 1;
		main.OnApplicationFocus(true);
		Assert.Equal(File.ReadAllText(path), Scene.DebugText());
		AssertDropdowns(2, 0, 0);
	}
}
