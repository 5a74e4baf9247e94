using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using Xunit;

namespace Game.Tests
{
    public class PropTests
    {
        // Where the player stands; its trigger centres are a unit box there.
        private const float PlayerZ = -6.9f;
        private const float PlayerY = 0.4f;

        [Fact]
        public void EachPropMadeByIdDoesItsPartNearThePlayer()
        {
            using var run = new GameRun();
            var started = run.Start("wait 6");
            var world = new World(started);
            dynamic share = world.Call("EnvSectionShareData", "GetInstance");

            // Pickups the player meets: a coin adds GoldCoinMul, a coin package 10, a diamond package 5 diamonds.
            dynamic coin = world.Create("3001", 0f, PlayerY, PlayerZ);
            world.Run(0.1f);
            Assert.Equal(1, (int)share.GoldCoin);
            Assert.False(coin.gameObject.activeSelf);
            world.Create("3002", 0f, PlayerY, PlayerZ);
            world.Create("3003", 0f, PlayerY, PlayerZ);
            world.Run(0.1f);
            Assert.Equal(11, (int)share.GoldCoin);
            Assert.Equal(5, (int)share.Diamond);

            // Transfers: a direct one drawn 0 goes at once, one with a target is taken (EnvSection.Transfer), as is
            // a reborn group; a conditional one picks a target of its row ("1*2") once the player is near.
            Assert.False(world.Create("3005", 0f, PlayerY, PlayerZ, "0").gameObject.activeSelf);
            dynamic direct = world.Create("3005", 0f, PlayerY, PlayerZ, "3");
            dynamic reborn = world.Create("3007", 0f, PlayerY, PlayerZ);
            dynamic condition = world.Create("3006", 2f, PlayerY, -5f);
            world.Run(0.2f);
            Assert.False(direct.gameObject.activeSelf);
            Assert.False(reborn.gameObject.activeSelf);
            Assert.Contains((string)Node(world, condition).BaseData, new[] { "1", "2" });
            condition.position = world.V3(0f, PlayerY, PlayerZ);
            world.Run(0.1f);
            Assert.False(condition.gameObject.activeSelf);

            dynamic generator = world.Create("3004", 0f, PlayerY, PlayerZ);
            dynamic car = world.Create("4005", 2f, 0f, 0f);
            dynamic roadCoin = world.Create("3001", 2f, PlayerY, -1.5f);
            dynamic waypoint = world.Create("3008", 2f, PlayerY, -3.5f);
            dynamic keeper = world.Create("5002", -2f, 0f, -2f);
            dynamic physics = world.Create("5004", -2f, 0.5f, -4f);
            dynamic activity = world.Create("4003", -2f, 0f, 0f);
            dynamic activitySpeed = world.Create("4004", -2f, 0f, 1.5f);
            dynamic line = world.Create("9000", -2.5f, PlayerY, -5f);
            dynamic group = world.Create("5005", 0f, 0.5f, -1f);
            dynamic leftHook = group.Find("Rotation/LeftHook").GetChild(0);
            dynamic rightHook = group.Find("Rotation/RightHook").GetChild(0);
            Assert.Equal("9912", leftHook.name);
            Assert.Equal("9912", rightHook.name);

            // A car drives along its local back at its row's speed once the player is near.
            world.Run(0.3f);
            Assert.InRange((float)car.position.z, -1.5f, -0.5f);

            world.Run(0.8f);
            // Passing a waypoint group, it takes the group's path (row "0", along -z) and turns to it; the coin
            // it passed is left, as the AI may not use it.
            Assert.False(waypoint.gameObject.activeSelf);
            Assert.True(roadCoin.gameObject.activeSelf);
            Assert.InRange((float)car.forward.z, -1.01f, -0.99f);
            // The goalkeeper and the physics AI follow their motion commands: 1 s right at 2, then 1 s left.
            Assert.InRange((float)keeper.position.x, -0.4f, 0.1f);
            Assert.InRange((float)physics.position.x, -0.4f, 0.1f);
            Assert.InRange((float)physics.position.y, 0.45f, 0.55f);
            // The activity obstacles play Action; the speed one at its row's slowest, the player being still.
            Assert.Equal("Action", (string)world.Comp(activity, "UnityEngine.Animator").lastTrigger);
            Assert.Equal("Action", (string)world.Comp(activitySpeed, "UnityEngine.Animator").lastTrigger);
            Assert.Equal(0.5f, (float)world.Comp(activitySpeed, "UnityEngine.Animator").speed);
            // The link line lays its points along a curve 80 ahead.
            Assert.InRange((float)line.GetChild(line.childCount - 1).localPosition.z, 70f, 80f);
            // The bullet group flies ahead carrying its two hooked props.
            Assert.InRange((float)group.position.z, 15f, 20f);
            Assert.InRange((float)leftHook.position.z, 15f, 20f);

            world.Run(1f);
            Assert.InRange((float)keeper.position.x, -2.1f, -1.6f);
            Assert.InRange((float)physics.position.x, -2.1f, -1.6f);
            // Past the road's end its ground check puts it away, and its hooks with it.
            Assert.False(group.gameObject.activeSelf);
            Assert.False(leftHook.gameObject.activeSelf);
            Assert.False(rightHook.gameObject.activeSelf);

            // The generator puts a coin on its empty spot every 4 s; on the player, each is taken.
            world.Run(2.1f);
            Assert.Equal(12, (int)share.GoldCoin);
            world.Run(4f);
            Assert.Equal(13, (int)share.GoldCoin);
            Assert.True(generator.gameObject.activeSelf);

            // The rest are made with what their code needs and stay on the road.
            var rest = new[] { "3009", "3010", "3011", "4001", "4002", "4006", "5001", "5003", "6003", "6004", "6005" }
                .Select((id, i) => world.Create(id, 2.5f, 0f, 4f + 1.5f * i)).ToList();
            world.Run(1f);
            Assert.All(rest, prop => Assert.True(prop.gameObject.activeSelf));
            Assert.Empty(started.Errors);
        }

        [Fact]
        public void PropsRestOnRangeClearingTriggersAndTheBallSearch()
        {
            using var run = new GameRun();
            var started = run.Start("wait 6");
            var world = new World(started);

            // A goalkeeper dives at a ball among other layer-11 colliders, not only when the ball comes first (S16).
            // Nothing in the game makes a ball, so this one is put together here.
            world.Create("3001", -2f, PlayerY, -3f);
            dynamic keeper = world.Create("5002", -2f, 0f, -4f);
            dynamic ball = world.New("Ball", 11, 0f, PlayerY, -4f);
            world.Add(ball, "UnityEngine.BoxCollider").isTrigger = true;
            world.Add(ball, "EnvLinkABallTrigger").TriggerParent = ball;
            world.Add(ball, "EnvNodeBase").PropType = (dynamic)Enum.Parse(world.Type("EnvPropType"), "LinkABall");
            world.Run(0.3f);
            float x = (float)keeper.position.x;
            Assert.Contains((string)world.Comp(keeper, "UnityEngine.Animator").lastTrigger, new[] { "LeftPounce", "RightPounce" });
            world.Run(0.3f);
            Assert.Equal(x, (float)keeper.position.x);

            // Clearing a range recycles what is in it; an obstacle leaves a prop of its ClearAfterData, which stays.
            dynamic obstacle = world.Create("4001", -2f, 0f, 0f);
            dynamic outside = world.Create("4002", 2f, 0f, 0f);
            Node(world, obstacle).ClearAfterData = "3001";
            Node(world, obstacle).ClearAfterPos = world.V3(0f, PlayerY, 0f);
            world.Call("EnvSection", "ClearRangeProp", world.V3(-2f, 0f, 0f), 1f);
            Assert.False(obstacle.gameObject.activeSelf);
            Assert.True(outside.gameObject.activeSelf);
            List<dynamic> coins = world.Live(obstacle.parent, "3001");
            dynamic left = coins.Single(p => Math.Abs((float)p.position.z) < 0.01f);
            Assert.Equal(PlayerY, (float)left.position.y, 3);
            world.Run(0.4f);
            Assert.True(left.gameObject.activeSelf);

            // The road's end trigger knows the player's prop centre: reaching it builds the next section's boxes.
            Assert.Equal(3, (int)world.Call("EnvSectionAssist", "GetSenseBoxs"));
            world.Call("MusicPlayerRun", "GetPlayer").transform.position = world.V3(0f, PlayerY, 20f);
            world.Run(0.1f);
            Assert.Equal(6, (int)world.Call("EnvSectionAssist", "GetSenseBoxs"));
            Assert.Empty(started.Errors);
        }

        private static dynamic Node(World world, dynamic tf)
        {
            return world.Comp(tf, "EnvNodeBase");
        }

        // The world of a started game, reached through reflection in that run's own load of the game.
        private sealed class World
        {
            private readonly Started _started;
            private readonly Assembly _engine;

            public World(Started started)
            {
                _started = started;
                _engine = AssemblyLoadContext.GetLoadContext(started.GameType("EnvSection").Assembly).LoadFromAssemblyName(new AssemblyName("UnityEngine"));
            }

            public dynamic Create(string id, float x, float y, float z, string baseData = null)
            {
                return Call("EnvSection", "CreateProp", id, baseData, V3(x, y, z));
            }

            // The live props of an id under the world's root.
            public List<dynamic> Live(dynamic root, string id)
            {
                var list = new List<dynamic>();
                for (int i = 0; i < root.childCount; i++)
                {
                    dynamic child = root.GetChild(i);
                    if (child.name == id && child.gameObject.activeSelf)
                    {
                        list.Add(child);
                    }
                }
                return list;
            }

            public dynamic New(string name, int layer, float x, float y, float z)
            {
                dynamic go = Activator.CreateInstance(Type("UnityEngine.GameObject"), name);
                go.layer = layer;
                go.transform.position = V3(x, y, z);
                return go.transform;
            }

            public dynamic Add(dynamic tf, string typeName)
            {
                object go = tf.gameObject;
                return go.GetType().GetMethod("AddComponent", System.Type.EmptyTypes).MakeGenericMethod(Type(typeName)).Invoke(go, null);
            }

            // The component of that type on the object, without the placeholder adding one.
            public dynamic Comp(dynamic tf, string typeName)
            {
                object go = tf.gameObject;
                var found = (Array)go.GetType().GetMethod("GetComponents", System.Type.EmptyTypes).MakeGenericMethod(Type(typeName)).Invoke(go, null);
                return found.Length > 0 ? found.GetValue(0) : null;
            }

            public dynamic V3(float x, float y, float z)
            {
                return Activator.CreateInstance(Type("UnityEngine.Vector3"), x, y, z);
            }

            public void Run(float seconds)
            {
                Call("UnityEngine.PlayerLoop", "Run", seconds);
            }

            public Type Type(string name)
            {
                return _engine.GetType(name) ?? _started.GameType(name);
            }

            public dynamic Call(string typeName, string method, params object[] args)
            {
                MethodInfo info = Type(typeName).GetMethods(BindingFlags.Public | BindingFlags.Static)
                    .First(m => m.Name == method && m.GetParameters().Length == args.Length);
                return info.Invoke(null, args);
            }
        }
    }
}
