/// <summary>
/// Stores header text as thirteen strings and one integer revision. There is no constructor, so
/// every string starts null and Revision starts at 0 until a caller sets them.
/// </summary>
public class Header
{
      private string title;
      public string Title 
      {
         get { return title; }
         set { title = value; }
      }
   private string author;
      public string Author 
      {
         get { return author; }
         set { author = value; }
      }
   /// <summary>
   /// Build is a string and Revision below is an int; the two are independent, and nothing here
   /// keeps them consistent.
   /// </summary>
   private string build;
      public string Build 
      {
         get { return build; }
         set { build = value; }
      }
   /// <summary>
   /// Created and Modified are raw strings; no date format is enforced or parsed here, so any text,
   /// including an empty string, is accepted.
   /// </summary>
   private string created;
      public string Created 
      {
         get { return created; }
         set { created = value; }
      }
   private string modified;
      public string Modified 
      {
         get { return modified; }
         set { modified = value; }
      }
   private string publisher;
      public string Publisher 
      {
         get { return publisher; }
         set { publisher = value; }
      }
   private string license;
      public string License 
      {
         get { return license; }
         set { license = value; }
      }
   /// <summary>
   /// Website is not checked for form; it is stored exactly as given.
   /// </summary>
   private string website;
      public string Website 
      {
         get { return website; }
         set { website = value; }
      }
   private string description;
      public string Description 
      {
         get { return description; }
         set { description = value; }
      }
   private string copyright;
      public string Copyright 
      {
         get { return copyright; }
         set { copyright = value; }
      }
   private string language;
      public string Language 
      {
         get { return language; }
         set { language = value; }
      }
   private string platform;
      public string Platform 
      {
         get { return platform; }
         set { platform = value; }
      }
   private string notes;
      public string Notes 
      {
         get { return notes; }
         set { notes = value; }
      }
   private int revision;
      public int Revision 
      {
         get { return revision; }
         set { revision = value; }
      }
   

}
