using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test starts in a fresh scene, and builds and steps it as the host's part does.
public abstract class Level {
    protected Level() {
        SceneManager.LoadScene("Test");
        Engine.Step();
    }

    protected static GameObject Make(string tag, Vector3 position = default, Transform parent = null) {
        var go = new GameObject(tag) { tag = tag };
        go.transform.parent = parent;
        go.transform.localPosition = position;
        return go;
    }

    protected static void Steps(int count) {
        for (int i = 0; i < count; i++) Engine.Step();
    }
}
