// Stands in for UnityEngine.Resources: loads text assets and prefab layouts from EngineHost.ResourcesRoot.
namespace UnityEngine
{
    public static class Resources
    {
        // path.txt gives a TextAsset, path.prefab a prefab asset (not in the scene); null when neither exists.
        public static Object Load(string path)
        {
            return PrefabLayout.Load(path);
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation op = new AsyncOperation();
            op.isDone = true;
            return op;
        }
    }
}
