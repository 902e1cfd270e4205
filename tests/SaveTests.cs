/*
 * Checks that progress is saved and reloaded, including when the data manager is read before its
 * own Awake and when an item lookup falls past the saved list. It also covers sound effect clips
 * and mixer fades, the objects spawned in scene 2, and the generic plain singleton. Every test
 * except the singleton one runs inside a Play.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

/// <summary>Save data, sound, Easy Save's unique objects and the plain singleton.</summary>
public class SaveTests
{
    [Fact]
    public void ProgressSurvivesARestart()
    {
        using (var play = new Play())
        {
            // The save file is expected to exist as soon as Play starts, before any progress is
            // made.
            Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Rubbish")));
            play.Give(ItemTypes.Item003, ItemTypes.Item007);
            // Removing Item003 leaves slot 0 empty but records the item as used, and the reloaded
            // data must reproduce both facts.
            ItemManager.Instance.RemoveItem(ItemTypes.Item003);
            play.Clear(LogicFlags.LogicFlag022);

            // Load starts again from the save, so the assertions below read only restored state.
            play.Load();
            var data = DataManager.Instance;
            Assert.Equal(ItemTypes.None, data.GetBelongingItem(0));
            Assert.Equal(ItemTypes.Item007, data.GetBelongingItem(1));
            Assert.True(data.UsedItem(ItemTypes.Item003));
            Assert.True(data.BelongItem(ItemTypes.Item007));
            Assert.True(data.IsClearFlag(LogicFlags.LogicFlag022));
            Assert.False(data.IsClearFlag(LogicFlags.LogicFlag021));
        }
    }

    /// <summary>A script whose Awake reads the data manager, as a room's does on enable.</summary>
    private class EarlyReader : MonoBehaviour
    {
        private void Awake()
        {
            // The result is discarded, because only the early access matters.
            _ = DataManager.Instance;
        }
    }

    [Fact]
    public void AManagerReadBeforeItsAwakeKeepsItsObjectAndLoadsTheSave()
    {
        using (var play = new Play())
        {
            play.Give(ItemTypes.Item007);
            // Scene 9 creates the reader before the manager, so DataManager.Instance is asked for
            // before the manager's Awake. The test expects the instance to still be the Managers
            // object and to hold the saved Item007.
            Player.RegisterScene(9, () =>
            {
                new GameObject("Reader").AddComponent<EarlyReader>();
                new GameObject("Managers").AddComponent<DataManager>();
            });
            play.Load(9);

            Assert.NotNull(Player.Find("Managers"));
            Assert.Equal("Managers", DataManager.Instance.name);
            Assert.True(DataManager.Instance.BelongItem(ItemTypes.Item007));
        }
    }

    [Fact]
    public void AnItemPastTheSavedListReadsAsNone()
    {
        using (var play = new Play())
        {
            // The value 150 is cast past the saved list, and both lookups are expected to answer
            // false rather than fail.
            Assert.False(DataManager.Instance.GotItem((ItemTypes)150));
            Assert.False(DataManager.Instance.UsedItem((ItemTypes)150));
        }
    }

    [Fact]
    public void EachEffectPlaysItsClipAndTheVolumeFadesBySnapshot()
    {
        using (var play = new Play())
        {
            // Only log text written after this length is counted, so earlier sounds are ignored.
            var before = play.Log.Length;
            foreach (SoundEffectTypes type in System.Enum.GetValues(typeof(SoundEffectTypes)))
            {
                SoundEffectManager.Instance.Play(type);
            }
            var played = play.Log.Substring(before).Split('\n').Where(l => l.StartsWith("AudioSource.Play")).ToArray();
            // Enum.GetValues returns values in numeric order, so this list follows the enum's own
            // order, with one clip per value.
            Assert.Equal(new[] { "Item", "Button", "Cancel", "Input", "Correct", "Incorrect", "Nail", "Opener" },
                played.Select(l => l.Trim().Substring("AudioSource.Play: se.".Length)));

            var mixer = Play.Field<AudioMixer>(AudioManager.Instance, "audioMixer");
            // Halfway through a one-second fade, master volume should read -10 dB, compared to one
            // decimal place. FadeUp(0) then brings it back to 0 dB without any wait.
            AudioManager.Instance.FadeDown(1);
            play.Wait(0.5f);
            Assert.True(mixer.GetFloat("masterVolume", out float half));
            Assert.Equal(-10, half, 1);
            play.Wait(0.5f);
            AudioManager.Instance.FadeUp(0);
            Assert.True(mixer.GetFloat("masterVolume", out float up));
            Assert.Equal(0, up);
        }
    }

    [Fact]
    public void UniqueObjectsStayNearTenParentedAndRescaled()
    {
        using (var play = new Play(scene: 2))
        {
            play.Wait(20);

            // Destroying the parent of the first object takes that child too, so ten can drop to eight.
            var created = UniqueObjectManager.CreatedObjects;
            Assert.InRange(created.Count, 8, 10);
            Assert.All(created, o => Assert.Matches("^(Cube|Sphere)\\(Clone\\)$", o.name));
            Assert.Contains(created, o => o.transform.parent != null);
            Assert.Contains(UniqueObjectManager.SceneObjects, o => o.transform.localScale != Vector3.one);
        }
    }

    private class Counter
    {
        private Counter()
        {
        }
    }

    [Fact]
    public void APlainSingletonIsMadeOnFirstUseOnce()
    {
        // This test runs without a Play. Counter has only a private constructor, yet the singleton
        // is expected to build it on first access and to return that same object afterwards.
        Assert.False(Singleton<Counter>.Exists());
        var first = Singleton<Counter>.Instance;
        Assert.NotNull(first);
        Assert.Same(first, Singleton<Counter>.Instance);
        Assert.True(Singleton<Counter>.Exists());
    }
}
