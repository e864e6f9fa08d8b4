using System.Linq;
using System.Reflection;
using LorraVia.Bundles.Internal.IdfaAuthorization;
using LorraVia.Bundles.Internal.PrivacyHelpers;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Security.Tests
{
    public class RestTests
    {
        /// <summary>Sets a serialized field, as a scene file would.</summary>
        private static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        [Fact]
        public void A_random_reward_appears_after_its_cooldown_a_tap_gives_its_diamonds_once_and_untapped_it_hides()
        {
            Game.Boot();
            GameObject[] rewards = GameObject.Find("RandomReward").GetComponentsInChildren<BoxCollider>(true).Select(b => b.gameObject).ToArray();
            double diamonds = CurrencyMgr.Instance.Diamond;
            Engine.Run(40);
            Assert.DoesNotContain(rewards, r => r.activeInHierarchy);
            Engine.Run(6); // the 45 s cooldown is over
            Assert.All(rewards, r => Assert.True(r.activeInHierarchy));
            Assert.NotSame(rewards[0].transform.parent, rewards[1].transform.parent);
            Assert.Equal("+10", rewards[0].GetComponentInChildren<Text>().text);
            Assert.True(Engine.Click(rewards[0]));
            Assert.Equal(diamonds + 10, CurrencyMgr.Instance.Diamond);
            Assert.False(Engine.Click(rewards[0]));
            Engine.Run(30); // the other's 30 s show time
            Assert.False(rewards[1].activeInHierarchy);
            Assert.Equal(diamonds + 10, CurrencyMgr.Instance.Diamond);
        }

        [Fact]
        public void A_digit_field_takes_only_digits_and_a_phone_field_keeps_its_dash()
        {
            Engine.Start(Game.NewSave());
            TMP_InputField digits = new GameObject("Digits").AddComponent<TMP_InputField>();
            digits.inputValidator = new TMP_DigitValidator();
            digits.Append("a1b2-3");
            Assert.Equal("123", digits.text);
            TMP_InputField phone = new GameObject("Phone").AddComponent<TMP_InputField>();
            phone.inputValidator = new TMP_PhoneNumberValidator();
            phone.Append("+12 345 6+");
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
            Set(sample, "text", text);
            Set(sample, "dropdownWithoutPlaceholder", without);
            Set(sample, "dropdownWithPlaceholder", with);
            without.value = 2;
            sample.OnButtonClick();
            Assert.Equal("2-0", text.text);

            go.AddComponent<EnvMapAnimator>().RotationSpeeds = new Vector3(0, 10, 0);
            Engine.Run(3);
            Vector4 v = text.fontMaterial.GetVector("_EnvMatrixRotation");
            Quaternion q = Quaternion.Euler(0, 10 * Time.time, 0);
            Assert.Equal(q.y, v.y, 4);
            Assert.Equal(q.w, v.w, 4);
            Assert.True(v.y > 0.2f);
        }

        [Fact]
        public void The_tracking_helpers_answer_as_a_device_without_tracking_consent()
        {
            Engine.Start(Game.NewSave());
            Assert.False(IdfaAuthorizationUtils.IsAttEnabled());
            string id = null;
            bool tracking = true;
            IdfaHelper.RequestAdvertisingId((a, t, e) => { id = a; tracking = t; }, false, true);
            Engine.Step();
            Assert.Equal(IdfaHelper.LimitedAdTrackingId, id);
            Assert.False(tracking);
        }
    }
}
