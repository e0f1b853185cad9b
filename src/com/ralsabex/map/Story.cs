/*
 * Groups an episode's story panels into four ordered lists: locked, intro, win and loss.
 * StoryPopup steps through the intro list by index.
 */
using System.Collections.Generic;

namespace com.ralsabex.map
{
    public class Story
    {
        public Story(List<ImageTextPair> locked, List<ImageTextPair> intro, List<ImageTextPair> win, List<ImageTextPair> loss)
        {
            this.Locked = locked;
            this.Intro = intro;
            this.Win = win;
            this.Loss = loss;
        }

        public List<ImageTextPair> Locked { get; private set; }
        public List<ImageTextPair> Intro { get; private set; }
        public List<ImageTextPair> Win { get; private set; }
        public List<ImageTextPair> Loss { get; private set; }
    }
}
