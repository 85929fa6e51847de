/*
 * Gathers a Header, a RenderSettings and arrays of records, sprites, stages and sections into one
 * object, along with an int Version.
 */
using System;

public class GameData
{
       private GlyphInfo[] records;
      public GlyphInfo[] Records 
      {
         get { return records; }
         set { records = value; }
      }
   private Header header;
      public Header Header 
      {
         get { return header; }
         set { header = value; }
      }
   private RenderSettings options;
      public RenderSettings Options 
      {
         get { return options; }
         set { options = value; }
      }
   private DeviceInfo[] sprites;
      public DeviceInfo[] Sprites 
      {
         get { return sprites; }
         set { sprites = value; }
      }
   private StageData[] stages;
      public StageData[] Stages 
      {
         get { return stages; }
         set { stages = value; }
      }
   private Section[] sections;
      public Section[] Sections 
      {
         get { return sections; }
         set { sections = value; }
      }
   /// <summary>
   /// Version starts at 0 and is not checked against anything here.
   /// </summary>
   private int version;
      public int Version 
      {
         get { return version; }
         set { version = value; }
      }
   

    #region Constructor
    /// <summary>
    /// Starts every array empty and allocates both objects, so a fresh instance can be read without
    /// null checks. The setters still accept null, and an assigned array is kept by reference, not
    /// copied.
    /// </summary>
    public GameData()
    {
        this.Records = new GlyphInfo[0];
        this.Header = new Header();
        this.Options = new RenderSettings();
        this.Sprites = new DeviceInfo[0];
        this.Stages = new StageData[0];
        this.Sections = new Section[0];
    }
    #endregion

    
}
