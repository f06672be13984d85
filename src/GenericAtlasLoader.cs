/*
 * Swaps each configured reference atlas for a resolution-specific and optionally language-specific
 * atlas loaded from Resources, and undoes the swap when destroyed. Start picks a size tier from
 * the screen height. For every config whose reference atlas has no replacement yet, it loads an
 * atlas and a texture of the same path, puts the texture on the atlas material and sets the atlas
 * as the replacement. OnDestroy unloads those textures, clears every replacement and releases
 * unused assets.
 */
using UnityEngine;

[System.Serializable]
public class AtlasConfig
{
	public string basePath;
	public string atlasName;
	public UIAtlas refAtlas;
	public bool multiLanguage;
}

public class GenericAtlasLoader : MonoBehaviour
{
	public AtlasConfig[] atlasConfigs;

	private UIAtlas[] tempAtlas;

	void Start ()
	{
		// Parallel to atlasConfigs by index; entries stay null for configs skipped below, so
		// OnDestroy unloads only textures loaded here.
		tempAtlas = new UIAtlas[atlasConfigs.Length];

		string secondPath = string.Empty;

		// Heights below 480 give "SD", 480 to 899 give "HD", 900 and above give "UD".
		if (Screen.height < 480)
		{
			secondPath = "SD";
		}
		else if (Screen.height < 900)
		{
			secondPath = "HD";
		}
		else
		{
			secondPath = "UD";
		}

		for (int i = 0; i < atlasConfigs.Length; i++)
		{
			if (atlasConfigs[i].refAtlas.replacement == null)
			{
				if (atlasConfigs[i].multiLanguage)
				{
					// With basePath "Atlases/", atlasName "Main" and tier "HD", the path is
					// "Atlases/HD/HD-" + language + "Main"; the plain branch below drops the dash
					// and language, giving "Atlases/HD/HDMain".
					tempAtlas[i] = Resources.Load(atlasConfigs[i].basePath + secondPath + "/" + secondPath + "-" + LanguageDictionary.currentLanguage + atlasConfigs[i].atlasName, typeof(UIAtlas)) as UIAtlas;
					tempAtlas[i].spriteMaterial.mainTexture = Resources.Load(atlasConfigs[i].basePath + secondPath + "/" + secondPath + "-" + LanguageDictionary.currentLanguage + atlasConfigs[i].atlasName, typeof(Texture)) as Texture;
				}
				else
				{
					tempAtlas[i] = Resources.Load(atlasConfigs[i].basePath + secondPath + "/" + secondPath + atlasConfigs[i].atlasName, typeof(UIAtlas)) as UIAtlas;
					tempAtlas[i].spriteMaterial.mainTexture = Resources.Load(atlasConfigs[i].basePath + secondPath + "/" + secondPath + atlasConfigs[i].atlasName, typeof(Texture)) as Texture;
				}

				atlasConfigs[i].refAtlas.replacement = tempAtlas[i];
			}
		}
	}

	void OnDestroy ()
	{
		for (int i = 0; i < atlasConfigs.Length; i++)
		{
			if (tempAtlas[i] != null)
			{
				Resources.UnloadAsset(tempAtlas[i].spriteMaterial.mainTexture);
			}

			atlasConfigs[i].refAtlas.replacement = null;
		}

		// Runs after all replacements are cleared, so the loaded atlases are no longer referenced
		// through them.
		Resources.UnloadUnusedAssets();
	}
}
