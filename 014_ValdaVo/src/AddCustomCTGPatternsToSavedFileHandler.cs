using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Data;


using CtgMonitor;


namespace ValdaVo
{
	/// <summary>
	///   Checks for any user-added, custom CTG patterns in any of the frames of the scenario.
	///   If some are found that are not already in the CtgPatternSchema (already saved 
	///   CTG patterns), the patterns are then added to the CtgPatternSchema.
	/// </summary>
	static class AddCustomCTGPatternsToSavedFileHandler
	{

		/// <summary>
		/// Returns true only when the schema file exists and at least one new user-defined pattern
		/// was added; the output file is written only in that case.
		/// </summary>
		public static bool Begin (Control.ControlCollection frames, string xmlFileNameWithPath)
		{

		  if (File.Exists ( CtgPatternCollection.CtgPatternSchemaFile))
			{

			  DataSet customPatterns = new DataSet();
			  // Only the schema is loaded, so the Patterns table starts empty and rows added below
			  // are the only data written out.
			  customPatterns.ReadXmlSchema (CtgPatternCollection.CtgPatternSchemaFile);

				if ( ProcessFrames (frames, customPatterns))
				{

				  if (!File.Exists (xmlFileNameWithPath))
						File.Create(xmlFileNameWithPath).Close();

					// WriteXml replaces any earlier contents of the file with just the rows
					// collected in this call.
					customPatterns.WriteXml (xmlFileNameWithPath);
				
					return true;
				}
			}
			return false;
		}
	
	  // If any frame has user-added, custom CTG patterns that
    // aren't already contained in the CtgPatternSchema,
    // then we add the patterns to the customPatterns
    // DataSet. Return true if there are any patterns to be added
    // to CtgPatternSchema.xml; false otherwise.
    private static bool ProcessFrames (Control.ControlCollection frames,
                                       DataSet customPatterns)
    {
      bool doAdd = false;
      ArrayList patterns;
      DataRow customPattern;

      // Every control in the collection is cast to FrameIconComponent; any other control type
      // throws an InvalidCastException.
      foreach ( FrameIconComponent frame in frames)
      {
        patterns = frame.getCTGPatterns();

        foreach ( String pattern in patterns)
        {
          customPattern = 
                CtgPatternCollection.GetDataRowForPatternString (pattern);
          // Pattern strings with no matching row are skipped without error.
          if ( customPattern != null)
          {
            // Duplicates are judged by Name alone, so two frames that use the same user-defined
            // pattern add it only once.
            if ( ((bool)customPattern["UserDefined"]) &&
                  TableDoesNotContainEntry (
                    customPatterns.Tables["Patterns"],
                    customPattern))
            {
              // The value order must match the column order of the Patterns table in the schema.
              customPatterns.Tables["Patterns"].Rows.Add ( new object[] 
                 {
                  customPattern["Name"],
                  customPattern["Type"],
                  customPattern["Pattern"],
                  customPattern["UserDefined"],
                }
              );

              doAdd = true;
              
            }
          }
        }
      }

      if (doAdd == true)
      {
        return true;
      }

      return false;
    }

    
    private static bool TableDoesNotContainEntry (
                                      DataTable dataTable, 
                                      DataRow dr)
    {

      // A linear scan, so a check costs time in proportion to the rows already added.
      foreach ( DataRow row in dataTable.Rows)
      {
        if ( row["Name"].Equals (dr["Name"]))
        {
          return false;
        }
      }

      return true;

    }

	}
}
