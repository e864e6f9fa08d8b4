/*
 * Checks assorted components: timed random rewards in the scene, a looping scroll list, a guide
 * hint, TextMesh Pro input validators, and a dropdown sample with an environment-map animator.
 * Apart from the reward test, each test builds its objects in code after Engine.Start on a new
 * save, and Set writes non-public fields by reflection to wire components together. Each test
 * drives frames or calls methods, then reads UI text, active flags or currency.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Security.Tests
{
    public class RestTests
    {
        /// <summary>Sets a serialized field, as a scene file would.</summary>
        private static void Set(object target, string field, object value)
        {
            // GetField returns null for an unknown name, so a misspelt field fails here with a
            // null reference.
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        [Fact]
        public void A_random_reward_appears_after_its_cooldown_a_tap_gives_its_diamonds_once_and_untapped_it_hides()
        {
            Game.Boot();
            // Passing true includes inactive children, so rewards hidden before the cooldown are
            // still collected.
            GameObject[] rewards = GameObject.Find("RandomReward").GetComponentsInChildren<BoxCollider>(true).Select(b => b.gameObject).ToArray();
            double diamonds = CurrencyMgr.Instance.Diamond;
            Engine.Run(40);
            Assert.DoesNotContain(rewards, r => r.activeInHierarchy);
            Engine.Run(6); // the 45 s cooldown is over
            Assert.All(rewards, r => Assert.True(r.activeInHierarchy));
            // The two rewards sit under different parents.
            Assert.NotSame(rewards[0].transform.parent, rewards[1].transform.parent);
            Assert.Equal("+10", rewards[0].GetComponentInChildren<Text>().text);
            Assert.True(Engine.Click(rewards[0]));
            Assert.Equal(diamonds + 10, CurrencyMgr.Instance.Diamond);
            // A reward that was already tapped can't be clicked again, and it gives no more
            // diamonds.
            Assert.False(Engine.Click(rewards[0]));
            Engine.Run(30); // the other's 30 s show time
            // The untapped reward hides once its show time is over and gives nothing.
            Assert.False(rewards[1].activeInHierarchy);
            Assert.Equal(diamonds + 10, CurrencyMgr.Instance.Diamond);
        }

        [Fact]
        public void The_loop_list_scrolls_a_long_list_with_a_few_rows_each_showing_its_item()
        {
            Engine.Start(Game.NewSave());
            GameObject view = new GameObject("List");
            ScrollRect sr = view.AddComponent<ScrollRect>();
            sr.viewport = new GameObject("Viewport").AddComponent<RectTransform>();
            // A 300 px viewport with 100 px rows fits three rows, and the list adds margin rows
            // beyond that.
            sr.viewport.sizeDelta = new Vector2(100, 300);
            sr.content = new GameObject("Content").AddComponent<RectTransform>();
            GameObject row = new GameObject("Row");
            row.AddComponent<RectTransform>().sizeDelta = new Vector2(100, 100);
            row.AddComponent<Text>();
            HWUILoopList list = view.AddComponent<HWUILoopList>();
            list.prefab = row.transform;
            list.Init();
            Dictionary<Transform, int> items = new Dictionary<Transform, int>();
            // The callback writes each cell's index, recorded when the cell was added, into the
            // row it receives.
            list.InitMsg((cell, child) => child.GetComponent<Text>().text = "Item " + items[cell]);
            for (int i = 0; i < 20; i++)
                items[list.AddCell(row.transform)] = i;
            list.RefreshList();
            // A cell counts as shown when it has a row as a child.
            int[] Shown() => items.Keys.Where(c => c.childCount > 0).Select(c => items[c]).ToArray();
            Assert.Equal(new[] { 0, 1, 2, 3 }, Shown()); // 300 px of view and 90 px on each side
            sr.OnDrag(new PointerEventData { delta = new Vector2(0, 1000) });
            // Dragging content up by 1000 px moves the shown window to items 9 to 13.
            Assert.Equal(new[] { 9, 10, 11, 12, 13 }, Shown());
            Assert.All(items.Keys.Where(c => c.childCount > 0), c => Assert.Equal("Item " + items[c], c.GetComponentInChildren<Text>().text));
            // Only five Text rows exist under the content for twenty items.
            Assert.Equal(5, sr.content.GetComponentsInChildren<Text>(true).Length);
        }

        [Fact]
        public void The_guide_hint_shows_over_its_target_and_a_click_hide_runs_its_action()
        {
            Engine.Start(Game.NewSave());
            GameObject hint = new GameObject("Hint");
            hint.transform.SetParent(new GameObject("Target").transform);
            // The hint starts inactive, so Show must activate it.
            hint.SetActive(false);
            int clicked = 0;
            GuideHintView guide = new GuideHintView { Index = 1, goTr = hint.transform, action = () => clicked++ };
            guide.Show();
            Assert.True(hint.activeInHierarchy);
            // A plain Hide deactivates the hint without running the action; Hide(true) runs it
            // once.
            guide.Hide();
            Assert.False(hint.activeInHierarchy);
            Assert.Equal(0, clicked);
            guide.Show();
            guide.Hide(true);
            Assert.Equal(1, clicked);
        }

        [Fact]
        public void A_digit_field_takes_only_digits_and_a_phone_field_keeps_its_dash()
        {
            Engine.Start(Game.NewSave());
            TMP_InputField digits = new GameObject("Digits").AddComponent<TMP_InputField>();
            digits.inputValidator = new TMP_DigitValidator();
            digits.Append("a1b2-3");
            // The digit validator drops letters and the dash: "a1b2-3" becomes "123".
            Assert.Equal("123", digits.text);
            TMP_InputField phone = new GameObject("Phone").AddComponent<TMP_InputField>();
            phone.inputValidator = new TMP_PhoneNumberValidator();
            phone.Append("+12 345 6+");
            // The phone validator keeps the digits of "+12 345 6+" and returns them as "12-3456".
            Assert.Equal("12-3456", phone.text);
        }

        [Fact]
        public void The_dropdown_sample_shows_both_choices_and_the_env_map_turns_with_time()
        {
            Engine.Start(Game.NewSave());
            GameObject go = new GameObject("Sample");
            TextMeshProUGUI text = go.AddComponent<TextMeshProUGUI>();
            TMP_Dropdown without = go.AddComponent<TMP_Dropdown>(), with = go.AddComponent<TMP_Dropdown>();
            DropdownSample sample = go.AddComponent<DropdownSample>();
            // OnButtonClick reads these three fields, so they are wired before the click.
            Set(sample, "text", text);
            Set(sample, "dropdownWithoutPlaceholder", without);
            Set(sample, "dropdownWithPlaceholder", with);
            without.value = 2;
            sample.OnButtonClick();
            // The text is the first dropdown's value, a dash, then the second's value: 2 and 0.
            Assert.Equal("2-0", text.text);

            go.AddComponent<EnvMapAnimator>().RotationSpeeds = new Vector3(0, 10, 0);
            Engine.Run(3);
            Vector4 v = text.fontMaterial.GetVector("_EnvMatrixRotation");
            // The expected rotation uses Time.time, so the check holds however long the game has
            // run before the 3 s.
            Quaternion q = Quaternion.Euler(0, 10 * Time.time, 0);
            Assert.Equal(q.y, v.y, 4);
            Assert.Equal(q.w, v.w, 4);
            // Requiring y above 0.2 shows the map really turned, since an unturned rotation has y
            // of 0.
            Assert.True(v.y > 0.2f);
        }
    }
}
