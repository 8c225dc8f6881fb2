// Does the engine's part: builds the objects, calls Start once and Update every frame (by name,
// though they are not public), and feeds the keys held and the frame time.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

static class Program
{
    /// <summary>
    /// Binds an Action to the named instance method of script and calls it at once, so Start and
    /// Update must take no arguments and return void. A misspelt name makes CreateDelegate throw.
    /// </summary>
    static void Call(MonoBehaviour script, string method) =>
        ((Action)Delegate.CreateDelegate(typeof(Action), script, method))();

    /// <summary>
    /// Invariant culture keeps the decimal point a dot on any machine locale, and F4 rounds to four
    /// places, so 0.05 prints as 0.0500.
    /// </summary>
    static string Show(Vector3 v) => FormattableString.Invariant($"({v.x:F4}, {v.y:F4}, {v.z:F4})");

    static int Main(string[] args)
    {
        // If args[1] is not a whole number, this branch is skipped; since args[0] is not "cube",
        // the usage line is printed.
        if (args.Length > 1 && args[0] == "urchin" && int.TryParse(args[1], out int frames))
        {
            var urchin = new GameObject().AddComponent<UrchinEnemy>();
            foreach (string location in args.Skip(2))
            {
                // Each waypoint argument is "x,y,z". float.Parse throws on text that is not a
                // number, and fewer than three numbers make the indexing below throw.
                float[] xyz = location.Split(',').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
                // Waypoints have to be in place before Start runs.
                urchin.moveLocations.Add(new GameObject());
                urchin.moveLocations.Last().transform.position = new Vector3(xyz[0], xyz[1], xyz[2]);
            }
            Call(urchin, "Start");
            for (int frame = 1; frame <= frames; frame++)
            {
                Call(urchin, "Update");
                // Prints every tenth frame and the last one: FRAMES 25 prints frames 10, 20 and
                // 25.
                if (frame % 10 == 0 || frame == frames)
                {
                    Console.WriteLine($"frame {frame}: {Show(urchin.transform.position)}");
                }
            }
            return 0;
        }
        if (args.Length > 1 && args[0] == "cube")
        {
            var cube = new GameObject().AddComponent<testingCube>();
            var body = cube.gameObject.AddComponent<Rigidbody>();
            // A nonzero starting velocity lets a frame that holds Q show the printed velocity
            // change.
            body.linearVelocity = new Vector3(1, 0, 0);
            Time.deltaTime = 1f / 60;
            Call(cube, "Start");
            // Each argument after "cube" is one frame, and the frame number is also its argument
            // index, so "cube AW -" runs two frames.
            for (int frame = 1; frame < args.Length; frame++)
            {
                // Trim turns "-" into an empty string, so no keys are held. Enum.Parse is
                // case-sensitive, so a lowercase or unknown letter throws.
                Input.heldKeys = args[frame].Trim('-').Select(key => Enum.Parse<KeyCode>(key.ToString())).ToHashSet();
                Call(cube, "Update");
                Console.WriteLine($"frame {frame}: {Show(cube.transform.position)} velocity {Show(body.linearVelocity)}");
            }
            return 0;
        }
        Console.WriteLine("usage: urchin FRAMES X,Y,Z [X,Y,Z ...] | cube KEYS [KEYS ...] (KEYS: of ADWSQ, or - for none)");
        return 1;
    }
}
