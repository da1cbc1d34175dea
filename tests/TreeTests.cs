/*
 * Checks Tree layout and hit testing, where every item row is 30 pixels tall and as wide as the
 * tree. An item's bounding rectangle covers its own row plus all its descendants. Siblings follow
 * in insertion order, and adding to an earlier item pushes later items down. ValueFromPoint
 * resolves only to top-level items.
 */
using System.Drawing;
using TreeControl;
using Xunit;

namespace Tests
{
    public class TreeTests
    {
        [Fact]
        public void AddItem_StacksItemsUnderTheSubtreesBeforeThem()
        {
            Tree tree = new Tree { Width = 120 };
            TreeItem fruits = tree.AddItem("fruits", "Fruits");
            TreeItem apple = fruits.AddItem("apple", "Apple");
            TreeItem pear = fruits.AddItem("pear", "Pear");
            TreeItem grains = tree.AddItem("grains", "Grains");

            // Fruits covers its own row and both children, 3 × 30 = 90, so grains starts at 90.
            Assert.Equal(new Rectangle(0, 0, 120, 90), fruits.BoundingRectangle);
            Assert.Equal(new Rectangle(0, 30, 120, 30), apple.BoundingRectangle);
            Assert.Equal(60, pear.BoundingRectangle.Top);
            Assert.Equal(new Rectangle(0, 90, 120, 30), grains.BoundingRectangle);
            Assert.Equal(new[] { fruits, grains }, tree.Items);
            Assert.Equal(new[] { apple, pear }, fruits.Items);
        }

        [Fact]
        public void AddItem_ToAnEarlierItem_GrowsItsAncestors_AndMovesTheItemsAfterThemDown()
        {
            Tree tree = new Tree { Width = 120 };
            TreeItem fruits = tree.AddItem("fruits", "Fruits");
            TreeItem grains = tree.AddItem("grains", "Grains");
            TreeItem rice = grains.AddItem("rice", "Rice");
            TreeItem apple = fruits.AddItem("apple", "Apple");
            TreeItem red = apple.AddItem("red", "Red");
            TreeItem pear = fruits.AddItem("pear", "Pear");

            // Fruits, apple, red and pear make four rows, 120 high, and apple with red is 60 high
            // from 30. Grains, added before them, moves from 30 to 120 and rice to 150.
            Assert.Equal(new Rectangle(0, 0, 120, 120), fruits.BoundingRectangle);
            Assert.Equal(new Rectangle(0, 30, 120, 60), apple.BoundingRectangle);
            Assert.Equal(60, red.BoundingRectangle.Top);
            Assert.Equal(90, pear.BoundingRectangle.Top);
            Assert.Equal(new Rectangle(0, 120, 120, 60), grains.BoundingRectangle);
            Assert.Equal(150, rice.BoundingRectangle.Top);
        }

        [Fact]
        public void ValueFromPoint_GivesTheTopLevelItemForAPointOnAChild()
        {
            Tree tree = new Tree { Width = 120 };
            TreeItem fruits = tree.AddItem("fruits", "Fruits");
            fruits.AddItem("apple", "Apple");
            TreeItem grains = tree.AddItem("grains", "Grains");

            // y 45 is on apple's row (30 to 59), yet the top-level fruits is expected; y 95 is
            // past the last row, which ends at 90.
            Assert.Same(fruits, tree.ValueFromPoint(new Point(10, 45)));
            Assert.Same(grains, tree.ValueFromPoint(new Point(10, 75)));
            Assert.Null(tree.ValueFromPoint(new Point(10, 95)));
        }
    }
}
