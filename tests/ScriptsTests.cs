/*
 * xUnit tests drive UrchinEnemy and testingCube as the engine would, calling Start and Update by
 * name through Run. Run returns only the console text printed during that one call, so Debug.Log
 * output can be asserted. Urchin builds an enemy with waypoint objects, and Hold sets the keys
 * that the next Update sees. Input and Time are static, so each test sets the values it relies on.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so that tests don't run in parallel: Input, Time and the console are shared.
public class ScriptsTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so each test gets its own writer.
    /// </summary>
    readonly StringWriter log = new StringWriter();

    /// <summary>
    /// Redirects the console for the whole process, and that includes Debug.Log.
    /// </summary>
    public ScriptsTests() => Console.SetOut(log);

    // Calls Start or Update by name, as the engine does; returns what Debug.Log printed.
    string Run(MonoBehaviour script, string method)
    {
        // Clearing first keeps output from earlier calls out of the returned text.
        log.GetStringBuilder().Clear();
        ((Action)Delegate.CreateDelegate(typeof(Action), script, method))();
        return log.ToString();
    }

    static UrchinEnemy Urchin(params Vector3[] locations)
    {
        var urchin = new GameObject().AddComponent<UrchinEnemy>();
        foreach (var location in locations)
        {
            urchin.moveLocations.Add(new GameObject());
            urchin.moveLocations.Last().transform.position = location;
        }
        return urchin;
    }

    /// <summary>
    /// A to B is 3 units along y, and B to C is 3 units along x.
    /// </summary>
    static readonly Vector3 A = new Vector3(1, 0, 0), B = new Vector3(1, 3, 0), C = new Vector3(-2, 3, 0);

    [Fact]
    public void UrchinPatrolsWaypointsInOrderAndWraps()
    {
        var urchin = Urchin(A, B, C);
        Run(urchin, "Start");
        Run(urchin, "Update");
        // exactly 1 unit from A: not yet close, since the check is strict
        Assert.Equal(0.05f, urchin.transform.position.x, 5);

        // a frame without movement picks the next waypoint: note the one reached
        var reached = new System.Collections.Generic.List<int>();
        // The 1000-frame cap makes an urchin that never arrives fail the test instead of hanging
        // it. The loop stops after four arrivals.
        for (int frame = 0; frame < 1000 && reached.Count < 4; frame++)
        {
            var before = urchin.transform.position;
            Run(urchin, "Update");
            // A distance of exactly zero marks a frame in which the urchin did not move.
            if (Vector3.Distance(before, urchin.transform.position) == 0)
            {
                // FindIndex gives the first waypoint within 1 unit of the stopping point, or -1 if
                // there is none.
                reached.Add(urchin.moveLocations.FindIndex(w => Vector3.Distance(before, w.transform.position) < 1));
            }
        }
        // The trailing 0 shows that the urchin wraps from the last waypoint back to the first.
        Assert.Equal(new[] { 0, 1, 2, 0 }, reached);
    }

    [Fact]
    public void UrchinStartChecksItsWaypoints()
    {
        Assert.Equal("", Run(Urchin(A, B), "Start"));
        var urchin = Urchin(C);
        Assert.Equal("need at least 2 move locations you fool!!!!!!\n", Run(urchin, "Start"));
        for (int frame = 0; frame < 100; frame++)
        {
            Run(urchin, "Update");
        }
        // With a single waypoint, after 100 frames the urchin rests between 0.95 and 1 unit from
        // C.
        Assert.InRange(Vector3.Distance(urchin.transform.position, C), 0.95f, 1f);
        // An empty waypoint list makes Start throw instead of logging.
        Assert.Throws<ArgumentOutOfRangeException>(() => Run(Urchin(), "Start"));
    }

    /// <summary>
    /// Each character is parsed as a KeyCode name, and the whole held set is replaced.
    /// </summary>
    static void Hold(string keys) => Input.heldKeys = keys.Select(key => Enum.Parse<KeyCode>(key.ToString())).ToHashSet();

    [Fact]
    public void CubeMovesWithHeldKeysScaledByFrameTime()
    {
        var cube = new GameObject().AddComponent<testingCube>();
        // With deltaTime 0.1, holding A and W moves the cube by (-0.05, 0.05, 0), which is 0.5
        // units per second on each axis.
        Time.deltaTime = 0.1f;
        Hold("AW");
        Assert.Equal("A key was pressed\nW key was pressed\n", Run(cube, "Update"));
        Assert.Equal(new Vector3(-0.05f, 0.05f, 0), cube.transform.position);
        Hold("DS");
        Assert.Equal("D key was pressed\nS key was pressed\n", Run(cube, "Update"));
        Hold("ADWS");
        Run(cube, "Update");
        // DS undoes the AW move, and ADWS held together cancels out, so the cube ends at the
        // origin.
        Assert.Equal(new Vector3(0, 0, 0), cube.transform.position);
    }

    [Fact]
    public void CubeStopsWithQ()
    {
        var cube = new GameObject().AddComponent<testingCube>();
        var body = cube.gameObject.AddComponent<Rigidbody>();
        // Every component is nonzero, so the assertion below shows Q clearing all three.
        body.linearVelocity = new Vector3(1, 2, 3);
        Hold("Q");
        Assert.Equal("Q key was pressed\n", Run(cube, "Update"));
        Assert.Equal(new Vector3(0, 0, 0), body.linearVelocity);
    }
}
