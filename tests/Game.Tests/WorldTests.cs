/*
 * Checks the level world a started game builds: the player, camera and ground nodes in the dump,
 * the box count each level layout gives, and that each live box's target follows the player. It
 * also checks that a box made by id falls, recycles to an inactive pooled object and comes back
 * from the next create. Game types are reached by reflection and dynamic through the load context
 * the game runs in, which the helpers at the end resolve.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using Xunit;

namespace Game.Tests
{
    public class WorldTests
    {
        [Fact]
        public void WorldIsBuiltForTheLevelAndUpdatedEveryFrame()
        {
            using var run = new GameRun();
            var first = run.Start("wait 6", "show");
            // The newline on each side makes these whole-line matches of node paths, so a longer
            // path that only contains one does not pass.
            Assert.Contains("\nMusicPlayerRunController(Clone)/ChildNode/FirePoint\n", first.Output);
            Assert.Contains("\nMusicMainCamera(Clone)\n", first.Output);
            Assert.Contains("\nEnvSection/1001/Ground\n", first.Output);
            // Level 0, section 0: three boxes.
            Assert.Equal(3, SenseBoxs(first));
            // The camera the aim ray is cast from.
            dynamic camera = Engine(first).GetType("UnityEngine.Camera").GetProperty("main").GetValue(null);
            Assert.Equal("MusicMainCamera(Clone)", camera.gameObject.name);
            // Every live prop is fed the player's position.
            dynamic player = Call(first, "MusicPlayerRun", "GetPlayer");
            foreach (dynamic box in Boxes(first))
            {
                // An exact zero means the last update set each box's stored target to the player's
                // current position.
                Assert.Equal(0f, (float)Distance(player.transform.position, TargetPos(box)));
            }
            Assert.Empty(first.Errors);

            // Levels from 3 up share the level-3 layout: four boxes, one of them at z 4.
            dynamic data = first.Static("MusicPlayerData", "Instance");
            // Level 7 stands for any level from 3 up; saving it before the next Start makes that
            // run build the level-3 layout.
            data.gameLevel = 7;
            data.Save();
            var again = run.Start("wait 6");
            Assert.Equal(4, SenseBoxs(again));
            Assert.Contains(Boxes(again), b => Math.Abs((float)b.transform.position.z - 4f) < 0.01f);
            Assert.Empty(again.Errors);
        }

        [Fact]
        public void PropByIdIsCreatedUpdatedAndRecycled()
        {
            using var run = new GameRun();
            var started = run.Start("wait 6");

            // A box made 2 above the road falls onto it and rests there.
            dynamic tf = Call(started, "EnvSection", "CreateProp", "2001", Vec(started, 0f, 2.5f, 6f));
            Assert.Equal("2001", tf.name);
            Assert.Equal("EnvSection", tf.parent.name);
            Assert.Equal("PhysicsBoxWhite", ((object)Node(tf).PropType).ToString());
            Assert.Equal(4, SenseBoxs(started));
            // Then continues the same run, so physics steps for one more second and the box can
            // settle.
            started.Then("wait 1");
            Assert.InRange((float)tf.position.y, 0.45f, 0.55f);
            Assert.Equal(0f, (float)Distance(Call(started, "MusicPlayerRun", "GetPlayer").transform.position, TargetPos(Node(tf))));

            // Recycled: inactive at once, no longer counted; a second recycle does nothing.
            Call(started, "EnvSection", "PropRecycle", tf.gameObject);
            Call(started, "EnvSection", "PropRecycle", tf.gameObject);
            Assert.False(tf.gameObject.activeSelf);
            Assert.Equal(3, SenseBoxs(started));

            // The next box of that id is the pooled one, made afresh.
            dynamic again = Call(started, "EnvSection", "CreateProp", "2001", Vec(started, 1f, 0.5f, 6f));
            // The same reference shows the pool handed back the recycled object rather than making
            // another.
            Assert.True(ReferenceEquals(tf, again));
            Assert.True(again.gameObject.activeSelf);
            Assert.Equal(4, SenseBoxs(started));
            started.Then("wait 0.5");
            Assert.True(again.gameObject.activeSelf);
            Assert.Empty(started.Errors);
        }

        /// <summary>
        /// This box count moves by one with each create and recycle in the tests above.
        /// </summary>
        private static int SenseBoxs(Started started)
        {
            return (int)Call(started, "EnvSectionAssist", "GetSenseBoxs");
        }

        // The live boxes (EID 2001) under the world's root.
        private static dynamic[] Boxes(Started started)
        {
            // RootObjects comes from the game's own UnityEngine, and only direct children of the
            // EnvSection root are scanned.
            var roots = (System.Collections.IEnumerable)Engine(started).GetType("UnityEngine.PlayerLoop").GetProperty("RootObjects").GetValue(null);
            dynamic root = roots.Cast<dynamic>().First(go => go.name == "EnvSection");
            var list = new List<dynamic>();
            for (int i = 0; i < root.transform.childCount; i++)
            {
                dynamic child = root.transform.GetChild(i);
                if (child.gameObject.activeSelf && child.name == "2001")
                {
                    list.Add(Component(child, "EnvPhysicsBoxBase"));
                }
            }
            return list.ToArray();
        }

        private static dynamic Node(dynamic tf)
        {
            return Component(tf, "EnvNodeBase");
        }

        // What UpdateLogic last gave the prop.
        private static dynamic TargetPos(object node)
        {
            // TargetPos is a private instance field, so it is read by reflection on EnvNodeBase
            // from the node's own load context.
            return TypeIn(node, "EnvNodeBase").GetField("TargetPos", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(node);
        }

        private static float Distance(dynamic a, dynamic b)
        {
            // Works in double through Math.Pow on the dynamic components, then narrows to float;
            // identical vectors give exactly 0.
            return (float)Math.Sqrt(Math.Pow(a.x - b.x, 2) + Math.Pow(a.y - b.y, 2) + Math.Pow(a.z - b.z, 2));
        }

        private static dynamic Component(dynamic tf, string typeName)
        {
            Type type = TypeIn((object)tf, typeName);
            // Closes the first generic GetComponent over a type found in the game's context, since
            // the test cannot name that type at compile time.
            MethodInfo get = ((object)tf).GetType().GetMethods().First(m => m.Name == "GetComponent" && m.IsGenericMethod);
            return get.MakeGenericMethod(type).Invoke(tf, null);
        }

        private static Type TypeIn(object anyObject, string typeName)
        {
            // Searches the context that loaded the given object, trying Game before UnityEngine; a
            // name found in neither throws with the name as its message.
            var context = AssemblyLoadContext.GetLoadContext(anyObject.GetType().Assembly);
            foreach (var name in new[] { "Game", "UnityEngine" })
            {
                Type type = context.LoadFromAssemblyName(new AssemblyName(name)).GetType(typeName);
                if (type != null)
                {
                    return type;
                }
            }
            throw new ArgumentException(typeName);
        }

        private static dynamic Vec(Started started, float x, float y, float z)
        {
            // Built from the game's UnityEngine so that game methods accept it as their own
            // Vector3.
            return Activator.CreateInstance(Engine(started).GetType("UnityEngine.Vector3"), x, y, z);
        }

        private static Assembly Engine(Started started)
        {
            return AssemblyLoadContext.GetLoadContext(started.GameType("EnvSection").Assembly).LoadFromAssemblyName(new AssemblyName("UnityEngine"));
        }

        private static dynamic Call(Started started, string typeName, string method, params object[] args)
        {
            // Takes the first public static method with this name and argument count; argument
            // types are not checked, so overloads of equal count resolve to whichever is listed
            // first.
            MethodInfo info = started.GameType(typeName).GetMethods(BindingFlags.Public | BindingFlags.Static)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length);
            return info.Invoke(null, args);
        }
    }
}
