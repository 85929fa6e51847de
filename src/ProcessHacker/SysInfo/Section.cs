/*
 * Groups Entity entries under a title, an owning Category, an Index and a Level.
 */
using System;

public class Section
{
      private string title;
      public string Title 
      {
         get { return title; }
         set { title = value; }
      }
   private Category owner;
      public Category Owner 
      {
         get { return owner; }
         set { owner = value; }
      }
   private int index;
      public int Index 
      {
         get { return index; }
         set { index = value; }
      }
   private int level;
      public int Level 
      {
         get { return level; }
         set { level = value; }
      }
   /// <summary>
   /// Starts empty from the constructor. The setter keeps the given array by reference, so changes
   /// made through the caller's array show up here.
   /// </summary>
   private Entity[] entries;
      public Entity[] Entries 
      {
         get { return entries; }
         set { entries = value; }
      }

   
#region Constructor
   public Section()
   {
      Entries = new Entity[0];
   }
#endregion
}
