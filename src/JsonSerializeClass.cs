using UnityEngine;
using Newtonsoft.Json;
using System.IO;
using AS;

/// <summary>
/// Methods for exporting and importing .json files
/// </summary>
public class JsonSerializeClass {

	/// <summary>
	/// Export to JSON
	/// </summary>
	/// <param name="filePath">file to export to</param>
	/// <param name="objectToWrite">object to write to file</param>
	/// <param name="append">bool to append existing file</param>
	public static void WriteToJsonFile<T>(string filePath, T objectToWrite, bool append = false) where T : new() {
		// Serializes without indentation before encryption.
		string enc = JsonConvert.SerializeObject (objectToWrite, Formatting.None);

		// The file holds Base64 ciphertext, not JSON. ReadFromFile decrypts with its own
		// passphrase literal, so both literals must stay identical.
		string json = StringCipher.Encrypt(enc, "ENCRYPTION_PASSPHRASE");

		// With append set, a second ciphertext follows the first, and ReadFromFile then decrypts
		// the whole file as one string.
		WriteToFile (filePath, json, append);
	}

	/// <summary>
	/// Write plain text to a file
	/// </summary>
	/// <param name="filePath">file to export to</param>
	/// <param name="data">text contents</param>
	/// <param name="append">bool to append existing file</param>
	public static void WriteToFile(string filePath, string data, bool append = false) {
		// Create a file if it doesn't exist
		if (!File.Exists(filePath)) {
			// Close releases the handle File.Create returns, so the StreamWriter below can open
			// the file.
			File.Create (filePath).Close ();
		}

		//Bit about the following bit of code : placing it in a using block is automatically disposing the stream, so it will close even if an exception occurs.
		//same is achievable by placing it in a try-finally block and disposing the stream in the finally block.
		//if you look at the source code, .Dispose() calls .Close() internally, which does some stuff internally.
		TextWriter textWriter = null;
		try
		{
			// With append false, the file's existing contents are overwritten.
			textWriter = new StreamWriter (filePath, append);
			textWriter.Write (data);
		}
		finally
		{
			if (textWriter != null)
				textWriter.Close ();
		}
	}

	/// <summary>
	/// Read object from .json file
	/// </summary>
	/// <typeparam name="T">new object type</typeparam>
	/// <param name="filePath">file to read from</param>
	/// <returns>returns the new object</returns>
	public static T ReadFromJsonFile<T>(string filePath) where T : new () {
		// ReadFromFile has already decrypted the text, so only files written by WriteToJsonFile
		// deserialize here.
		T returnObject = JsonConvert.DeserializeObject<T> (ReadFromFile (filePath));

		return returnObject;
	}

	/// <summary>
	/// Read text from a file
	/// </summary>
	/// <param name="filePath">file to read from</param>
	/// <returns>the text contents</returns>
	public static string ReadFromFile(string filePath) {
		TextReader textReader = null;

		string returnString = string.Empty;

		try
		{
			textReader = new StreamReader (filePath);
			returnString = textReader.ReadToEnd();
		}
		finally
		{
			if (textReader != null)
				textReader.Close ();
		}

		// Every read is decrypted, so plain text written through WriteToFile cannot be read back
		// here. Text that is not valid Base64 makes Convert.FromBase64String throw.
		string decrypted = StringCipher.Decrypt (returnString, "ENCRYPTION_PASSPHRASE");

		return decrypted;
	}
}
