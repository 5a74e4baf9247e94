using Xunit;

namespace Game.Tests
{
    public class DataTableTests
    {
        [Fact]
        public void EveryTableLoadsAtStartWithItsRows()
        {
            using var run = new GameRun();
            var started = run.Start("wait 0.1");
            dynamic Table(string name) => started.Static("EnvUIAssistResource", name);

            Assert.Equal(4, Table("UILevelSection").Count);
            Assert.Equal(40, Table("UiShop2CardItem").Count);
            Assert.Equal(40, Table("UiEquipmentCardItem").Count);
            Assert.Equal(5, Table("UiEquipmentBulletItem").Count);
            Assert.Equal(2, Table("UiTaskEveryDayItem").Count);
            Assert.Equal(40, Table("UITaskAchievementItem").Count);
            Assert.Equal(6, Table("UiTurntableRewardItem").Count);
            Assert.Equal(40, Table("UIRoleObj").Count);
            Assert.Equal(1, Table("UIEnvObj").Count);
            // Nothing reads these two, and their tables are not shipped.
            Assert.Null(Table("UIResLoad"));
            Assert.Null(Table("UIAssistRoleObj"));

            dynamic section = Table("UILevelSection")["0"];
            Assert.True(((string)section.BulletList).Split('|').Length >= int.Parse(section.Section));
            Assert.True(ulong.Parse(Table("UiShop2CardItem")["2"].FirstBuy) > ulong.Parse(Table("UiShop2CardItem")["1"].FirstBuy));
            Assert.Equal("1", Table("UITaskAchievementItem")["1"].Level);
            Assert.True(int.Parse(Table("UiTaskEveryDayItem")["1"].Gold) > 0);
            Assert.True(ulong.Parse(Table("UiEquipmentBulletItem")["5"].Price) > 0);
            Assert.True(Table("UiShop2PropItem").ContainsKey("11"));
            Assert.NotEmpty((string)Table("UiTurntableRewardItem")["6"].Reward);
            Assert.NotEmpty((string)Table("UIRoleObj")["39"].Path);
            Assert.NotEmpty((string)Table("UiEquipmentCardItem")["40"].Name);
        }
    }
}
