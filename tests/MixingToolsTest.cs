/*
 * For each tool id from 0 to 5, builds a draggable tool over one bowl, lets it slide into place,
 * then drags it onto the bowl and checks the pour. Ids 1 and 3 are expected to stay as enabled
 * buttons with DragCollide removed and no next tool. The other ids are expected destroyed, with
 * the next tool and stars shown.
 */
using UnityEngine;
using Xunit;

public class MixingToolsTest : SceneTest
{
    [Fact]
    public void ToolsPourIntoTheBowlByTheirIdOrGoBackWhenReleasedAway()
    {
        // The bowl starts hidden and is shown only while a tool is held.
        GameObject bowl = Make("Bowl", x: 1f, y: 1f, active: false);
        bowl.AddComponent<BoxCollider>();
        for (int id = 0; id < 6; id++)
        {
            GameObject tool = Make("Tool" + id, x: 8f, y: -2f);
            tool.AddComponent<Animator>().enabled = false;
            tool.AddComponent<tk2dSprite>();
            tool.AddComponent<tk2dButton>().enabled = false;
            tool.AddComponent<MeshRenderer>();
            Hidden("Pour", tool);
            Hidden("Beater", tool).AddComponent<Animator>().enabled = false;
            DragCollide drag = tool.AddComponent<DragCollide>();
            drag.Id = id;
            drag.Posx = -2f;
            drag.Posy = -2f;
            drag.OnDownRotaion = 20f;
            drag.CollisionObject = bowl;
            drag.TubeCapPouint = Hidden("CapPointer");
            drag.MainPointer = Hidden("MainPointer");
            drag.AnimObject = Hidden("Anim");
            drag.AnimObject.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            drag.NextTool = Hidden("NextTool");
            drag.StarsParticle = Hidden("StarsParticle");
            drag.Stars = Make("Stars");

            // Within 1.02 s the tool slides from x 8 to Posx -2; ids 1 and 5 show the cap pointer,
            // the others the main pointer.
            Host.Play(1.02);
            Assert.Equal(-2f, tool.transform.position.x);
            Assert.True((id == 1 || id == 5 ? drag.TubeCapPouint : drag.MainPointer).activeSelf);
            // Only tool 0 is released away from the bowl: its collider is off while it returns,
            // and after 0.62 s it is back at (-2, -2) with no rotation.
            if (id == 0)
            {
                Drag(tool, -4f, 3f);
                Host.Play(0.3);
                Assert.False(bowl.activeSelf || tool.GetComponent<BoxCollider>().enabled);
                Host.Play(0.32);
                Assert.True(tool.GetComponent<BoxCollider>().enabled);
                Assert.Equal(new Vector3(-2f, -2f, 0f), tool.transform.position);
                Assert.Equal(0f, tool.transform.localRotation.eulerAngles.z);
            }

            // Pressing shows the bowl, and moving onto it hides it again.
            Host.MouseDown(tool.transform.position);
            Assert.True(bowl.activeSelf);
            Host.MouseMove(new Vector3(1.3f, 0.3f, 0f));
            Assert.False(bowl.activeSelf);
            Host.Play(0.5);
            Vector3 pouring = tool.transform.position;
            // A further move and release after 0.5 s leave the tool where the pour put it.
            Host.MouseMove(new Vector3(1.3f, 0.3f, 0f));
            Host.MouseUp(new Vector3(1.3f, 0.3f, 0f));
            Assert.Equal(pouring, tool.transform.position);
            Host.Play(5.6);

            Assert.True(drag.AnimObject.activeSelf);
            if (id == 1 || id == 3)
            {
                Assert.True(tool != null && tool.GetComponent<DragCollide>() == null && Enabled(tool));
                Assert.False(drag.NextTool.activeSelf);
            }
            else
            {
                Assert.True(tool == null && drag.NextTool.activeSelf && drag.StarsParticle.activeSelf);
                // The effect started at scale 0.5 and is expected past 0.8, except for tool 4.
                Assert.True(id == 4 || drag.AnimObject.transform.localScale.x > 0.8f);
            }
        }
    }
}
