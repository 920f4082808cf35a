/*
 * Stands in for loading the corridor scene. It resets the engine's static state, then creates two
 * players, three posters and a stage object. It writes the manager script's private fields by
 * reflection and hands back the objects the host and tests inspect. Objects enter Engine.objects
 * in creation order, so each frame runs the players' scripts before the manager's.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the engine's part for the scene that isn't shipped: builds the corridor's objects and fills the
/// manager's [SerializeField] fields by name, as Unity's loader does.
/// </summary>
public static class Corridor
{
    public static (GameObject[] players, SpriteRenderer background, SpriteRenderer[] posters) Build(string manager)
    {
        Engine.objects.Clear();
        Engine.loadedScene = null;
        Input.keys.Clear();

        var players = new GameObject[2];
        for (int i = 0; i < players.Length; i++)
        {
            players[i] = new GameObject("player" + i);
            // Player 0 starts at x -37.3 and player 1 at -38.8.
            players[i].transform.position.x = -37.3f - 1.5f * i;
            players[i].AddComponent<Rigidbody2D>();
            players[i].AddComponent<SpriteRenderer>();
            players[i].AddComponent<Animator>();
            players[i].AddComponent<PlsyerController>();
        }

        var posters = new SpriteRenderer[3];
        for (int i = 0; i < posters.Length; i++)
            posters[i] = new GameObject("poster" + i).AddComponent<SpriteRenderer>();

        var stage = new GameObject("stage");
        var background = stage.AddComponent<SpriteRenderer>();
        // Any name but exactly SceneManagement gets Mnager.
        MonoBehaviour script = manager == "SceneManagement" ? stage.AddComponent<SceneManagement>() : stage.AddComponent<Mnager>();
        var fields = new (string, object)[]
        {
            ("playerObje", players),
            ("poster", posters),
            ("defalutStage", background),
            ("no_stage", Enumerable.Range(0, 10).Select(i => new Sprite { name = "stage" + i }).ToArray()),
        };
        foreach (var (name, value) in fields)
            script.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);

        return (players, background, posters);
    }
}
