// Stand-in for the TextFx plug-in: a UI Text whose animation manager prints the text animation it
// starts; no text is rendered here.
using UnityEngine;
using UnityEngine.UI;

namespace TextFx
{
    public class TextFxUGUI : Text
    {
        public TextFxUGUI()
        {
            AnimationManager = new TextFxAnimationManager(this);
        }

        public TextFxAnimationManager AnimationManager { get; }
    }

    public class TextFxAnimationManager
    {
        private readonly Text owner;

        internal TextFxAnimationManager(Text owner)
        {
            this.owner = owner;
        }

        public void PlayAnimation(float delayOffset, int animationIndex)
        {
            Debug.Log("TextFx: animation " + animationIndex + " of \"" + owner.text + "\" starts after " + delayOffset + "s");
        }
    }
}
