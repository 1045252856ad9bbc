/*
 * Holds a static CRC tool, code and UTF-8 encoding shared by all instances.
 */
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class CRCCheckManager : MonoBehaviour
{
	static CRCTool.CRCCode crcCode;
	
	static CRCTool crcTool = null;
	
	static UTF8Encoding encoding;
}
