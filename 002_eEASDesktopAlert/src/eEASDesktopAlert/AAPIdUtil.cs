/*
 * Stores a numeric id as one hex line of the form aapid=012C in a file and reads it back, and
 * separately reads a whole file's text as a UUID string. WriteAAPIDToFile creates the folder if
 * needed, checks the id with IsValid and formats it through ConvertIdToHex, while
 * ReadAAPIDFromFile parses lines back through ConvertIdToInt. Every public method catches its own
 * exceptions and logs them through the shared log4net logger. Failure is reported as a false or
 * zero result rather than as a thrown exception.
 */
#region Using directives

using System;
using System.Reflection;

using log4net;

#endregion

namespace eEASDesktopAlert
{
	internal class AAPIdUtil
	{
		public AAPIdUtil ()
		{
		}
		
		public static bool WriteAAPIDToFile ( string pDirectory, string pFileName, int pId )
		{
            bool success = false;

			try
			{
				// Creating the missing folder first lets CreateText below succeed, and
				// CreateDirectory also builds any missing parent folders.
				if ( !System.IO.Directory.Exists ( pDirectory ))
				{
					log.Warn ("Common application data folder doesn't exist (was the application installed?).  Attempting to create: " + pDirectory);
                    System.IO.Directory.CreateDirectory ( pDirectory );
				}
				
			 	//Check if file already exists
		         if( System.IO.File.Exists( pDirectory + "\\" + pFileName ))
		         {
		         	log.Warn (pFileName + " file already exists... overwriting");
		         }
		         			 	
				// An out-of-range id is only logged, so the method returns false and any existing
				// file is left as it was.
				if ( !IsValid ( pId ))
				{
					log.Warn ("Invalid ID cannot save.");
				} 
				else
				{
					//Create the file
					System.IO.StreamWriter file = System.IO.File.CreateText ( pDirectory + "\\" + pFileName );
				
					//Write the data and flush
					file.WriteLine ( AAPID + "=" + ConvertIdToHex ( pId ) );
					file.Flush ();
					file.Close();
					log.Debug ("Created AAP file successfully (" + pId + ")");

                    success = true;
				}
				
			}
			catch ( System.Exception e )
			{
				log.Error ( "Unable to create the uid file: ", e );
			}

            return success;
		}
		
		public static bool ReadAAPIDFromFile ( string pCompleteFileNameAndPath, ref int pAAPIdRead )
		{
            bool success = false;

            try
            {
				//First check to see if file exists
				if( System.IO.File.Exists( pCompleteFileNameAndPath )) 
				{
					//Read all of the lines
					String [] lines = System.IO.File.ReadAllLines( pCompleteFileNameAndPath );
					
					// Every line is scanned, so when several lines carry the key the last one sets
					// pAAPIdRead, while success stays true once any of them parsed to a nonzero
					// id.
					for ( int i=0; i<lines.Length; i++ )
					{
						//Split the pair
						char[]splitChar = { '=' };
						String[] stringPair = lines[i].Split(splitChar);
								
						//Check to ensure the pair is not empty and construct strings
						if ( stringPair.Length == 2 )
						{
							String key = stringPair[0];
							String value = stringPair[1];
							
							//Check to determine if PROPERTY we found is the AAPID property
							if ( key.Equals(AAPID) )
							{
                                pAAPIdRead = ConvertIdToInt(value);
								
								// Zero is what ConvertIdToInt returns on failure, so zero counts
								// as not found here, and no IsValid range check is made on read.
								if ( pAAPIdRead != 0 )
								{
                                    success = true;
								}
							}
						}
					}
				}
            }
            catch (System.Exception e)
            {
				log.Error ( "Exception reading the file: ", e);
            }

            return success;
		}
		
		public static bool ReadUUIDFromFile ( string pCompleteFileNameAndPath, ref string pUUID )
		{
            bool success = false;

			// Cleared first so callers see an empty string when the read throws, for example when
			// the file is missing.
			pUUID = "";
			
            try
            {
            	pUUID = System.IO.File.ReadAllText ( pCompleteFileNameAndPath );
				
				if ( pUUID != null && pUUID.Length > 0 )
				{
					success = true;
				}
            }
            catch {
            	success = false;
            }

            return success;
		}
		
		public static int ConvertIdToInt ( string pHexString )
		{
			int id = 0;
			try
			{
				if (pHexString != null)
				{
					// Parses base 16, so "012C" gives 300, and on a parse error the exception is
					// logged and id stays 0.
					id = System.Convert.ToInt32(pHexString, 16);
				}
			}
			catch ( System.Exception e )
			{
				log.Error ( "Invalid AAPID Specified", e);
			}
			return id;
		}
		
		public static string ConvertIdToHex ( int pId )
		{
			string hexid = "0000";
			try
			{
				// Uppercase hex padded to at least four digits, so 300 becomes "12C" and then
				// "012C", and 65535 gives "FFFF".
				hexid = pId.ToString("X").PadLeft(4,'0');
			}
			catch 
			{
				log.Error ("Exception converting int id to hex.");
			}

			return hexid;
		}
		
		public static bool IsValid   ( int pId )
		{
			// Inclusive range 300 to 65535, whose upper end is FFFF, so every valid id is written
			// as exactly four hex characters.
			return ( pId >= MIN_VALID_AAPID && pId <= MAX_VALID_AAPID);
		}
		
		public static bool IsValid   ( string pId )
		{
			if(pId == null)
			{
				return false;
			}
			// A non-hex string converts to 0, which is below the minimum, so it reports false.
			return IsValid ( ConvertIdToInt (pId) );
		}

		private const string AAPID = "aapid";
		private const int MIN_VALID_AAPID = 300;
		private const int MAX_VALID_AAPID = 65535;
		
		private static readonly ILog log = LogManager.GetLogger ( MethodBase.GetCurrentMethod ().DeclaringType );

	}
}
