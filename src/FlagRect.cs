/*
 * Looks up flag images in one UIToolkit texture atlas. Start publishes the component as the static
 * instance and loads the atlas. getFlagRect then maps a country name (key: name plus ".png") to
 * its normalized UV rect, and getWidth/getHeight turn that rect back into pixels scaled by
 * AtlasScale.
 */
using System.Collections.Generic;
using UnityEngine;

public class FlagRect : MonoBehaviour
{
	public UIToolkit flagToolkit;

	public static FlagRect instance;

	private void Start()
	{
		instance = this;
		flagToolkit.loadTextureAndPrepareForUse();
	}

	private void OnDestroy()
	{
		instance = null;
	}

	public Rect getFlagRect(string flagname)
	{
		// An unknown name throws, because the dictionary indexer is used.
		UITextureInfo uITextureInfo = flagToolkit.textureDetails[flagname + ".png"];
		UITextureUVRect uvRect = uITextureInfo.uvRect;
		return new Rect(uvRect.lowerLeftUV.x, uvRect.lowerLeftUV.y, uvRect.uvDimensions.x, uvRect.uvDimensions.y);
	}

	public float getWidth(Rect flagRect)
	{
		return flagRect.width * (float)flagToolkit.textureMain.width * flagToolkit.AtlasScale;
	}

	public float getHeight(Rect flagRect)
	{
		return flagRect.height * (float)flagToolkit.textureMain.height * flagToolkit.AtlasScale;
	}

	public string getRandomCountry()
	{
		Dictionary<string, UITextureInfo>.KeyCollection keys = flagToolkit.textureDetails.Keys;
		// Integer Range excludes its upper bound, so index is 1 to Count-2; after index MoveNext
		// calls, Current is the key at position index-1, so Count 10 gives positions 0 to 7.
		int index = UnityEngine.Random.Range(1, keys.Count - 1);
		Dictionary<string, UITextureInfo>.KeyCollection.Enumerator enumerator = keys.GetEnumerator();
		for (int i = 0; i < index; i++)
		{
			enumerator.MoveNext();
		}
		string countryName = enumerator.Current.Replace(".png", string.Empty);
		return countryName;
	}

	public Texture getFlagImage()
	{
		return flagToolkit.textureMain;
	}
}
