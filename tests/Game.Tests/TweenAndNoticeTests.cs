/*
 * Drives the tip notice manager directly with a list that it fills and reuses as a pool. The
 * player loop is advanced past a notice's position tween to check that the notice hides itself and
 * is handed out again.
 */
using System.Collections.Generic;
using UGUI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class TweenAndNoticeTests
    {
        [Fact]
        public void NoticeShowsItsTextHidesAfterItsDurationAndIsReused()
        {
            var node = new GameObject("Tip").transform;
            var notices = new List<TipGadget>();
            TipGadgetManager.TipGadgetControl(TipGadgetGlobalData.GoldUnEnought, ref notices, node);
            var notice = Assert.Single(notices);
            Assert.True(notice.gameObject.activeSelf);
            Assert.Equal("金币不足", notice.transform.Find("Txt").GetComponent<Text>().text);

            // A second notice while the first still shows takes a new one.
            TipGadgetManager.TipGadgetControl(TipGadgetGlobalData.SpaceUnEnought, ref notices, node);
            Assert.Equal(2, notices.Count);

            // Running the loop for the tween's duration plus a small margin lets the first notice
            // finish and deactivate.
            PlayerLoop.Run(notice.GetComponent<UITweenPosition>().duration + 0.1f);
            Assert.False(notice.gameObject.activeSelf);
            // With the first notice inactive, this call reuses it instead of adding a third, so
            // the count stays 2 and the notice's text is replaced.
            TipGadgetManager.TipGadgetControl(TipGadgetGlobalData.DiamondUnEnought, ref notices, node);
            Assert.Equal(2, notices.Count);
            Assert.True(notices[0].gameObject.activeSelf);
            Assert.Equal("钻石不足", notices[0].transform.Find("Txt").GetComponent<Text>().text);
        }
    }
}
