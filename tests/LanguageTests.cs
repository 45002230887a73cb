// Job 14: languages (Translate, localizeTextMesh, localizeOnlySizeextMesh, freeCText, menuSureText, menuWifiText, moreCoinsText).
using System;
using UnityEngine;
using Xunit;

public class LanguageTests : GameTest, IDisposable
{
	public new void Dispose()
	{
		Host.SystemLanguage = SystemLanguage.English;
		base.Dispose();
	}

	// The game scene in a phone set to the language; its singleton reads the language table when it
	// starts, in the first frame.
	static Translate Start(SystemLanguage language)
	{
		Host.SystemLanguage = language;
		Scene.Build();
		Host.Frame();
		return Scene.Global.mTranslate;
	}

	// A menu text: a TextMesh and its renderer.
	static TextMesh Text(string text)
	{
		GameObject go = new GameObject(text);
		go.AddComponent<MeshRenderer>();
		TextMesh mesh = go.AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	[Fact]
	public void MenuTextsShowInTheSystemLanguageAtTheRussianSize()
	{
		Start(SystemLanguage.Russian);
		TextMesh play = null, shadow = null, sized = null, coins = null, sure = null, wifi = null;
		freeCText free = null;
		Font storeFont = new Font("StoreFont");
		storeFont.material = new Material(Shader.Find("GUI/Text Shader"));
		// A menu panel opening after the first frame.
		Host.Load(() => {
			play = Text("PLAY");
			shadow = Text("PLAY");
			shadow.transform.parent = play.transform;
			play.gameObject.AddComponent<localizeTextMesh>();
			sized = Text("PLAY");
			sized.gameObject.AddComponent<localizeOnlySizeextMesh>();
			coins = Text("");
			coins.gameObject.AddComponent<moreCoinsText>().text1 = coins;
			sure = Text("");
			sure.gameObject.AddComponent<menuSureText>().text1 = sure;
			wifi = Text("");
			wifi.gameObject.AddComponent<menuWifiText>().text1 = wifi;
			GameObject store = new GameObject("StoreCamera");
			store.tag = "storeCam";
			store.AddComponent<storeUnlimited>().CKJFont = storeFont;
			free = new GameObject("FreeCoins").AddComponent<freeCText>();
			free.text1 = Text("");
			free.text2 = Text("");
			free.text3 = Text("");
			free.text4 = Text("");
		});
		Host.Frame();

		Assert.Equal("ИГРАТЬ", play.text);
		Assert.Equal(0.7f, play.characterSize);
		Assert.Equal(1.5f, play.lineSpacing);
		Assert.Equal(0.7f, shadow.characterSize);
		Assert.Equal("PLAY", sized.text);
		Assert.Equal(0.7f, sized.characterSize);
		Assert.Equal("У вас недостаточно монет", coins.text);
		Assert.Equal("CustomRuso", coins.font.name);
		Assert.Equal("Вы действительно хотите купить это?", sure.text);
		Assert.Equal("Для загрузки этого дополнения\nтребуется подключение к сети Wi-Fi.", wifi.text);
		Assert.Equal(0.8f, wifi.characterSize);
		Assert.Equal("БЕСПЛАТНЫЕ МОНЕТЫ", free.text1.text);
		Assert.Same(storeFont, free.text1.font);
		Assert.Equal(1.3f, free.text1.characterSize);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TranslationFallsBackToTheTextEnglishOrTheStoredChinese()
	{
		Host.SystemLanguage = SystemLanguage.Swedish;
		Scene.Build();
		// A text shown before the table is read keeps its text and tries again when shown next.
		TextMesh early = null;
		Host.Load(() => {
			early = Text("PLAY");
			early.gameObject.AddComponent<localizeTextMesh>();
		});
		Assert.Equal("PLAY", early.text);
		Host.Frame();
		Translate translate = Scene.Global.mTranslate;

		// No table for the phone's language: English; a text with no entry comes back as it is.
		Assert.Equal("PLAY", translate.translate("PLAY"));
		Assert.Equal("No such text", translate.translate("No such text"));
		Assert.Null(translate.translate(""));

		// A stored Chinese choice beats the phone's language, for the text and for its size; line
		// breaks match the table's *_* marks.
		PlayerPrefs.SetString("language", "zh-Hans");
		early.gameObject.SetActive(false);
		early.gameObject.SetActive(true);
		Assert.Equal("开始", early.text);
		Assert.Equal(0.7f, early.characterSize);
		Assert.Equal("左右滑动\n切换跑道", translate.translate("Swipe left or right \nto change lane"));

		// A forced language beats both.
		Scene.Progress.mForcedLanguage = "Korean";
		Assert.Equal("플레이", translate.translate("PLAY"));
		Assert.Empty(Host.Errors);
	}
}
