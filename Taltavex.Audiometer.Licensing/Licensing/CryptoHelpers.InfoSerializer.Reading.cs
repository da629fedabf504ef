using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Licensing
{
    sealed partial class CryptoHelpers
    {
        #region Fields

        private struct FormatInfo
        {
            public uint                     dwFlags;
            public uint                     dwSize;
            public char                     cSeparatorKey;
            public char                     cSeparatorDecimal;
            public byte                     bDriveMask;
            public byte                     bUseDefaultMask;
            public uint                     wDecodingFormat;
            public uint                     dwLatencyCRC;
            public uint                     dwUncryptedCRC;
            public uint                     dwReservedCRC;
            public FormatHeader terminationCodes;
            public uint                     dwItemsToClose;
            public IntPtr                   pReserved;
        };

        [StructLayout(LayoutKind.Sequential)]
        private struct LinkEntry
        {
            public LinkKey DiskSize;
            public LinkValue Id;
            public IntPtr Reserved;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        internal struct Bounds
        {
            public IntPtr BaseName;

            public NameBuffer Symbol;

            public NameBuffer Prefix;

            public int Times;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct NameBuffer
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string value;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        internal struct NativeInfo
        {
            public IntPtr Next;
            public int ClassSize;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string ModuleName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 132)]
            public string LongModuleName;
            public uint BaseAddress;  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] Reserved1;
            public int LoadCount;
            public uint Reserved2;
            public uint SymInfoBytes; 
            public IntPtr SymInfo;
            public Bounds BaseName;
            public Bounds Name;
            public Bounds NearestUp;
            public bool Synchronous;
            public Bounds NearestDown;
            public Bounds DownDescription;
            public int TotalCallCount;
            public int ExclusiveCallCount;
        }

        #endregion

        #region Records

        internal sealed partial class InfoSerializer
        {
            #region Methods

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void ApplyConfig(ConfigDocument document)
            {
                InfoEntry block = document.ebkgDZaNn().eRZt8HVSI("iLicense");

                try
                {
                    if (
                        block.e2VP0DYfL("PdRcHFqPep") != null
                        && block.e2VP0DYfL("PdRcHFqPep").Length > 0)
                    {
                        IsActive = bool.Parse(block.e2VP0DYfL("PdRcHFqPep"));
                    }
                }
                catch
                {
                    IsActive = false;
                }

                try
                {
                    if (block.e2VP0DYfL("cHgraHoQGBVN") != null)
                    {
                        string date1 = block.e2VP0DYfL("cHgraHoQGBVN").Substring(0, 4);
                        string date2 = block.e2VP0DYfL("i04Nfi4N08").Substring(4, 2);
                        string date3 = block.e2VP0DYfL("n2h7ymggeN").Substring(6, 2);
                        ExpiryDate = new DateTime(Convert.ToInt32(date1), Convert.ToInt32(date2), Convert.ToInt32(date3));
                    }
                }
                catch
                {}

                Fingerprint.eopWKtZX1(block.e2VP0DYfL("pqPWGIPZ77"));

                try
                {
                    if (
                        block.e2VP0DYfL("zu0JU0Maee") != null)
                    {
                        IsCompositionEnabled = bool.Parse(block.e2VP0DYfL("zu0JU0Maee"));
                    }
                    else
                    {
                        IsCompositionEnabled = false;
                    }
                }
                catch
                {
                    IsCompositionEnabled = false;
                }

                try
                {
                    if (
                        block.e2VP0DYfL("G7uhgJAJrY") != null)
                    {
                        AllowOffline = bool.Parse(block.e2VP0DYfL("eAGgHay51X"));
                    }
                    else
                    {
                        AllowOffline = false;
                    }
                }
                catch
                {
                    AllowOffline = false;
                }

                try
                {
                    if (
                        block.e2VP0DYfL("RDjcqkwU8A") != null)
                    {
                        CheckExpiry = bool.Parse(block.e2VP0DYfL("uM3l3l5eDm"));
                    }
                    else
                    {
                        CheckExpiry = true;
                    }
                }
                catch
                {
                    CheckExpiry = true;
                }

                try
                {
                    if (
                        block.e2VP0DYfL("JZjaayQK3k") != null)
                    {
                        HasSmartCard = bool.Parse(block.e2VP0DYfL("WaKeYeuAxB"));
                    }
                    else
                    {
                        HasSmartCard = true;
                    }
                }
                catch
                {
                    HasSmartCard = true;
                }

                try
                {
                    if (
                        block.e2VP0DYfL("Ll4re4ViSM") != null)
                    {
                        HasFingerprintReader = bool.Parse(block.e2VP0DYfL("Ll4re4ViSM"));
                    }
                    else
                    {
                        HasFingerprintReader = true;
                    }
                }
                catch
                {
                    HasFingerprintReader = true;
                }

                try
                {
                    if (
                        block.e2VP0DYfL("gjKAU5oDyc") != null)
                    {
                        HasNightLight = bool.Parse(block.e2VP0DYfL("AJelKNUoAk"));
                    }
                    else
                    {
                        HasNightLight = false;
                    }
                }
                catch
                {
                    HasNightLight = false;
                }

                try
                {
                    if (
                        block.e2VP0DYfL("lcA9gh4c6g") != null)
                    {
                        DisplayState = (LicenseDefinitions.LicenseEdition)Enum.Parse(typeof(LicenseDefinitions.LicenseEdition), block.e2VP0DYfL("bPkEnrISCu"));
                    }
                    else
                    {
                        DisplayState = LicenseDefinitions.LicenseEdition.Trial_Days;
                    }
                }
                catch
                {
                    DisplayState = LicenseDefinitions.LicenseEdition.Trial_Days;
                }

                try
                {
                    if (
                        block.e2VP0DYfL("j3s2NyY3Wu") != null)
                    {
                        Quantity = Convert.ToInt32(block.e2VP0DYfL("Ye3iOeaYq4"));
                    }
                    else
                    {
                        Quantity = 1;
                    }
                }
                catch
                {
                    Quantity = 1;
                }

                try
                {
                    if (
                        block.e2VP0DYfL("fRinKNT8Ff") != null)
                    {
                        IsLightTheme = bool.Parse(block.e2VP0DYfL("BFKs7ueGk2"));
                    }
                    else
                    {
                        IsLightTheme = false;
                    }
                }
                catch
                {
                    IsLightTheme = false;
                }


                try
                {
                    if (
                        block.e2VP0DYfL("ILEmkk0PyK") != null)
                    {
                        HasDarkMode = bool.Parse(block.e2VP0DYfL("kAwFEDXk5l"));
                    }
                    else
                    {
                        HasDarkMode = true;
                    }
                }
                catch
                {
                    HasDarkMode = true;
                }

                if (!HasDarkMode)
                {
                    KeyBytes = Convert.FromBase64String(
                                    block.e2VP0DYfL("BXwicpxkPb"));
                }
                else
                {
                    KeyBytes = new ByteCipher().eYpSxP3xA();
                }


                try
                {
                    if (
                        block.e2VP0DYfL("RBrejMqngu") != null)
                    {
                        HasHighDpi = bool.Parse(block.e2VP0DYfL("qKJXZD35NV"));
                    }
                    else
                    {
                        HasHighDpi = false;
                    }
                }
                catch
                {
                    HasHighDpi = false;
                }

                try
                {
                    if (
                        block.e2VP0DYfL("PLtDmAvXMH") != null)
                    {
                        LogicalProcessors = Convert.ToInt32(block.e2VP0DYfL("KS5MEZGqhash2rg"));
                    }
                    else
                    {
                        LogicalProcessors = 1;
                    }
                }
                catch
                {
                    LogicalProcessors = 1;
                }

                try
                {
                    if (
                        block.e2VP0DYfL("fOfoCLgKOu") != null)
                    {
                        DiskCount = Convert.ToInt32(block.e2VP0DYfL("kGTzvs0ZR4hashf1ux"));
                    }
                    else
                    {
                        DiskCount = 5;
                    }
                }
                catch
                {
                    DiskCount = 5;
                }

                try
                {
                    Message = block.e2VP0DYfL("EwfGE7LGZp");
                }
                catch
                {
                    Message = "";
                }

                try
                {
                    Payload = null;

                    if (block.e2VP0DYfL("chdSVuacjsEOF9SI") != null)
                    {
                        string s = block.e2VP0DYfL("O1awLblEznEOF9SI");

                        // 
                        // tähän string -> stream muunnos
                        //
                        byte[] temp = new byte[s.Length / 3];

                        for (int i = 0; i < temp.Length; i++)
                        {
                            string sTemp = s.Substring(i * 3, 3);
                            temp[i] = Convert.ToByte(sTemp);
                        }

                        MemoryStream stream =
                            new MemoryStream();

                        stream.Write(temp, 0, temp.Length);
                        stream.Position = 0;

                        Payload = new ConfigDocument(stream);
                    }
                }
                catch
                {

                }


                try
                {
                    EnvironmentVariables.Clear();

                    string strList = block.e2VP0DYfL("O1awLblEznEOF9SI");
                    string[] strBricks = strList.Split('|');

                    for (int i = 0; i < strBricks.Length / 2; i++)
                    {
                        EnvironmentVariables.Add(
                            strBricks[i*2].Replace("Ræ5hSÆ", "|").Replace("Rgq7czf", "²"), 
                            strBricks[i*2+1].Replace("Ræ5hSÆ", "|").Replace("Rgq7czf", "²"));
                    }
                }
                catch
                {
                    
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void LoadFromBytes(byte[] data)
            {
                MemoryStream stream =
                    new MemoryStream();

                stream.Write(data, 0, data.Length);

                CryptoHelpers tmp =
                    new CryptoHelpers();

                byte[] t = tmp.DecryptStream(stream, true);

                MemoryStream stream2 =
                    new MemoryStream(t.Length);

                stream2.Position = 0;
                stream2.Write(t, 0, t.Length);
                stream2.Position = 0;

                ConfigDocument file =
                    new ConfigDocument(stream2);

                stream2.Close();

                LoadSettings(file);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void LoadFromFile(string path)
            {
                FileStream str =
                    new FileStream(path, FileMode.Open, FileAccess.Read);

                str.Position = 0;

                byte[] data = new byte[str.Length];
                str.Read(data, 0, data.Length);
                str.Close();

                byte[] a2 = data;

                MemoryStream stream =
                    new MemoryStream();

                stream.Write(a2, 0, a2.Length);

                CryptoHelpers tmp =
                    new CryptoHelpers();

                byte[] t = tmp.DecryptStream(stream, true);

                MemoryStream stream2 =
                    new MemoryStream(t.Length);

                stream2.Position = 0;
                stream2.Write(t, 0, t.Length);
                stream2.Position = 0;

                ConfigDocument file =
                    new ConfigDocument(stream2);

                stream2.Close();

                LoadSettings(file);



                if (Manufacturer.Length > 0)
                {
                    Manufacturer = ePTnUaKZq(path, Manufacturer);
                }

                if (CompanyName.Length > 0)
                {
                    CompanyName = ePTnUaKZq(path, CompanyName);
                }

                if (MachineName.Length > 0)
                {
                    MachineName = ePTnUaKZq(path, MachineName);
                }

                if (DomainName.Length > 0)
                {
                    DomainName = ePTnUaKZq(path, DomainName);
                }

                if (ActivationCode.Length > 0)
                {
                    ActivationCode = ePTnUaKZq(path, ActivationCode);
                }

                if (MachineId.Length > 0)
                {
                    MachineId = ePTnUaKZq(path, MachineId);
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void ImportBytes(byte[] data)
            {
                byte[] a2 = data;

                MemoryStream stream =
                    new MemoryStream();

                stream.Write(a2, 0, a2.Length);

                CryptoHelpers tmp =
                    new CryptoHelpers();

                byte[] t = tmp.DecryptStream(stream, true);

                MemoryStream stream2 =
                    new MemoryStream(t.Length);

                stream2.Position = 0;
                stream2.Write(t, 0, t.Length);
                stream2.Position = 0;

                ConfigDocument file =
                    new ConfigDocument(stream2);

                stream2.Close();

                LoadSettings(file);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void VerifyChain(byte[] data, bool isContainer, InfoSerializer reference)
            {
                if (isContainer)
                {
                    //
                    // data stream -> file, need to decrypt
                    //
                    MemoryStream stream =
                        new MemoryStream();

                    stream.Write(data, 0, data.Length);

                    CryptoHelpers tmp =
                        new CryptoHelpers();

                    byte[] t = tmp.DecryptStream(stream, true);

                    MemoryStream stream2 =
                        new MemoryStream(t.Length);

                    stream2.Position = 0;
                    stream2.Write(t, 0, t.Length);
                    stream2.Position = 0;

                    ConfigDocument file =
                        new ConfigDocument(stream2);

                    stream2.Close();

                    InfoEntry block = file.ebkgDZaNn().eRZt8HVSI("pep");

                    byte[] temp =
                        Convert.FromBase64String(
                            block.e2VP0DYfL("LJFc0kdP3n"));
                 
                    byte[] temp2 =
                        Convert.FromBase64String(
                            block.e2VP0DYfL("Z3YGcMIJDt"));

                    //
                    // see if we consider this computer being registered with the license
                    //
                    if (ByteCipher.eQ7GFE5Gm(reference.Fingerprint.e6AVHPcUE(), temp, temp2))
                    {
                        VerifyChain(temp, false, reference);                        
                    }
                    else
                    {
                        if (Fingerprint != null && Fingerprint.e6AVHPcUE() != null)
                        {
                            Fingerprint.e6AVHPcUE().Clear();
                        }

                        Fingerprint = new ByteCipher();
                    }

                    IsAdministrator = isContainer;

                }
                else
                {
                    //
                    // file data stream, need to decrypt
                    //

                    MemoryStream stream =
                        new MemoryStream();

                    stream.Write(data, 0, data.Length);

                    CryptoHelpers tmp =
                        new CryptoHelpers();

                    byte[] t = tmp.DecryptStream(stream, true);

                    MemoryStream stream2 =
                        new MemoryStream(t.Length);

                    stream2.Position = 0;
                    stream2.Write(t, 0, t.Length);
                    stream2.Position = 0;

                    ConfigDocument file =
                        new ConfigDocument(stream2);

                    stream2.Close();

                    ApplyConfig(file);

                    IsAdministrator = isContainer;
                }

            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ConfigDocument DecodeContainer(byte[] data)
            {
                MemoryStream stream =
                    new MemoryStream();

                stream.Write(data, 0, data.Length);

                CryptoHelpers tmp =
                    new CryptoHelpers();

                byte[] t = tmp.DecryptStream(stream, true);

                MemoryStream stream2 =
                    new MemoryStream(t.Length);

                stream2.Position = 0;
                stream2.Write(t, 0, t.Length);
                stream2.Position = 0;

                return new ConfigDocument(stream2);
            }


            [MethodImpl(MethodImplOptions.NoInlining)]
            public void VerifyFile(string path, bool isContainer, InfoSerializer reference)
            {
                try
                {
                    FileStream str =
                        new FileStream(path, FileMode.Open, FileAccess.Read);

                    str.Position = 0;

                    byte[] data = new byte[str.Length];
                    str.Read(data, 0, data.Length);
                    str.Close();

                    VerifyChain(data, isContainer, reference);
                }
                catch
                {
                    if (Fingerprint != null && Fingerprint.e6AVHPcUE() != null)
                    {
                        Fingerprint.e6AVHPcUE().Clear();
                    }
                    Fingerprint = new ByteCipher();
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void VerifyBytes(byte[] data, bool isContainer, InfoSerializer reference)
            {
                try
                {
                    VerifyChain(data, isContainer, reference);
                }
                catch
                {
                    if (Fingerprint != null && Fingerprint.e6AVHPcUE() != null)
                    {
                        Fingerprint.e6AVHPcUE().Clear();
                    }
                    Fingerprint = new ByteCipher();
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ConfigDocument ReadContainer(string path)
            {
                FileStream str =
                    new FileStream(path, FileMode.Open, FileAccess.Read);

                str.Position = 0;

                byte[] data = new byte[str.Length];
                str.Read(data, 0, data.Length);
                str.Close();

                return DecodeContainer(data);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void SaveToFile(string path)
            {
                LoadSettings(new ConfigDocument(path));

                if (Manufacturer.Length > 0)
                {
                    Manufacturer = ePTnUaKZq(path, Manufacturer);
                }

                if (CompanyName.Length > 0)
                {
                    CompanyName = ePTnUaKZq(path, CompanyName);
                }

                if (MachineName.Length > 0)
                {
                    MachineName = ePTnUaKZq(path, MachineName);
                }

                if (DomainName.Length > 0)
                {
                    DomainName = ePTnUaKZq(path, DomainName);
                }

                if (ActivationCode.Length > 0)
                {
                    ActivationCode = ePTnUaKZq(path, ActivationCode);
                }

                if (MachineId.Length > 0)
                {
                    MachineId = ePTnUaKZq(path, MachineId);
                }

            }

            #endregion
        }

        #endregion
    }
}
