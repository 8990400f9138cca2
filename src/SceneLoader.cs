/*
 * Loads a named scene in a coroutine, from the build when LoaderManager.Editor is set or
 * IsLocalAsset holds, otherwise from an asset bundle under the persistent data path. LoadUIScene
 * adds the scene to those already open, while LoadEctype replaces them after first switching to
 * "Empty". Both return at once for a name already in m_Loading and do the load inside a Lock scope
 * over that list and name. Callers run the returned IEnumerator with StartCoroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SceneLoader : CsharpSingleton<SceneLoader>
{
    /// <summary>
    /// Shared by both methods; a name found here stops a second load of the same scene from
    /// starting.
    /// </summary>
    List<string> m_Loading = new List<string>();

	public IEnumerator LoadUIScene( string sceneName )
    {
        if ( m_Loading.Contains( sceneName ) )
            yield break;

        // The using block disposes the Lock however the coroutine ends, including through the
        // early yield breaks below.
        using (new Lock< ListParam<string> >( new ListParam<string>(m_Loading, sceneName) ))
        {
            if ( LoaderManager.Editor || CsharpSingleton<LoaderManager>.Instance.IsLocalAsset(sceneName + ".scene") )
            {
                AsyncOperation asyncOp = Application.LoadLevelAdditiveAsync( sceneName );
                if ( null == asyncOp )
                    yield break;
                while ( !asyncOp.isDone )
                    yield return null;
            }
            else
            {
                // For sceneName "Town" this is prefixPersistent followed by persistentDataPath,
                // Platform and "Town.scene" joined by FileHelper.
                string sceneWWWPath = LoaderManager.prefixPersistent + FileHelper.PathCombine( Application.persistentDataPath, LoaderManager.Platform, sceneName + ".scene" );

                using ( WWW www = new WWW( sceneWWWPath ) )
                {
                    while ( !www.isDone )
                    {
                        yield return null;
                    }

                    if ( null != www.error )
                    {
                        Debug.LogError( "Scene load error: " + sceneWWWPath + " -- " + www.error );
                        yield break;
                    }

                    // The bundle stays loaded while the level loads, because Unity finds the scene
                    // by name in the loaded bundles.
                    AssetBundle bundle = www.assetBundle;

                    if ( null == bundle )
                        yield break;

                    AsyncOperation asyncOp = Application.LoadLevelAdditiveAsync( sceneName );
                    if ( null == asyncOp )
                    {
                        yield break;
                    }

                    while ( !asyncOp.isDone )
                        yield return null;

                    // Unload(false) frees the bundle's own data but keeps the scene objects
                    // already created from it.
                    bundle.Unload( false );
                }
            }
        }
    }

    public IEnumerator LoadEctype( string sceneName )
    {
        if ( m_Loading.Contains( sceneName ) )
            yield break;

        // This synchronous switch drops the current scenes, and the yield that follows gives it a
        // frame to take effect before the new load starts.
        Application.LoadLevel( "Empty" );

        yield return null;

        using (new Lock<ListParam<string>>(new ListParam<string>(m_Loading, sceneName)))
        {
            if (LoaderManager.Editor || CsharpSingleton<LoaderManager>.Instance.IsLocalAsset(sceneName + ".scene"))
            {
                // Unlike the additive load in LoadUIScene, this closes every open scene.
                AsyncOperation asyncOp = Application.LoadLevelAsync(sceneName);
                if ( null == asyncOp )
                    yield break;
                while (!asyncOp.isDone)
                    yield return null;
            }
            else
            {
                string sceneWWWPath = LoaderManager.prefixPersistent + FileHelper.PathCombine(Application.persistentDataPath, LoaderManager.Platform, sceneName + ".scene");

                using (WWW www = new WWW(sceneWWWPath))
                {
                    while (!www.isDone)
                    {
                        yield return null;
                    }

                    if (null != www.error)
                    {
                        Debug.LogError("Scene load error: " + sceneWWWPath + " -- " + www.error);
                        yield break;
                    }

                    AssetBundle bundle = www.assetBundle;

                    if ( null == bundle )
                        yield break;

                    AsyncOperation asyncOp = Application.LoadLevelAsync(sceneName);

                    if (null == asyncOp)
                    {
                        yield break;
                    }

					while (!asyncOp.isDone)
                        yield return null;

                    // The bundle is freed only after the level is fully loaded.
                    bundle.Unload( false );
                }
            }
        }
    }
}
