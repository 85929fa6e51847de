/*
 * Tests SystemInfoBridge against machine profiles written by Profile: each test writes key lines,
 * opens a bridge on them and checks what its getters report. A profile line is a numeric key, then
 * optional colon-separated indices, then an equals sign and one or more comma-separated values,
 * and the assertions tie each getter to one key and its indices. A key or index missing from the
 * profile comes back as -1, -1.0f, null, false or a zero return, and the tests check both the
 * found and the missing cases.
 */
using Xunit;

public class BridgeTests
{
    [Fact]
    public void StartUp()
    {
        // The profile is written before any bridge exists, so the rewrite further down can only
        // reach a bridge that has already loaded these first contents.
        Profile profile = new Profile("# a machine", "321397588=5", "1947362951=2");

        SystemInfoBridge missing = new SystemInfoBridge();
        // LoadGpuHandle comes before InitializeSensors, in the same order as Profile.Open, so the
        // only cause of the failure is the missing file.
        missing.LoadGpuHandle();
        // none.txt is never written into the profile folder, so initialization has no file to read
        // and throws.
        SysInfoException e = Assert.Throws<SysInfoException>(() => missing.InitializeSensors(profile.Folder, "none.txt", 0));
        Assert.Equal("Error while deploying driver: File not found", e.Message);
        // The second line has no equals sign, and the test expects that one bad line makes the
        // whole profile fail instead of being skipped.
        e = Assert.Throws<SysInfoException>(() => Profile.Open("321397588=5", "no answer here"));
        Assert.Equal("Error while deploying driver: Invalid file", e.Message);

        SystemInfoBridge bridge = profile.Open();
        Assert.Equal(5, bridge.GetVersion());
        // Write replaces the whole file, so the profile now holds only these two lines.
        profile.Write("321397588=6", "272713730=ASUSTeK");
        // Still 5: the bridge is expected to keep the values it read at initialization and not
        // reread the file on each query.
        Assert.Equal(5, bridge.GetVersion());
        // Going by the next assertion, LoadBoardHandle rereads the profile and picks up the 6 from
        // the rewritten file.
        bridge.LoadBoardHandle();
        Assert.Equal(6, bridge.GetVersion());

        // After ReleaseCpuHandle the bridge is expected to give the missing-value results, -1 and
        // null, even for keys that are in the file.
        bridge.ReleaseCpuHandle();
        Assert.Equal(-1, bridge.GetProcessorCount());
        Assert.Null(bridge.GetTextValueA());
    }

    [Fact]
    public void Processors()
    {
        // Further colon fields are matched to the getter arguments in order, so
        // 1669943385:1:3=2400 answers GetIntPairA(1, 3).
        SystemInfoBridge bridge = Profile.Open(
            "1947362951=2", "842334278:0=4", "842334278:1=8", "842334279:1=16", "-1795095480:1=3", "1669943385:1:3=2400",
            "92297075:1:3:1=7", "540083825:0=Intel Core i7, 8 cores", "540083825:1=AMD Ryzen 9",
            "597129509:1=65.5", "54994264:1:2=4200.5", "2169833777:0:5=1", "2484496133:0=1,0",
            "59200312:1=1,1", "875829538:0:2:3=4,262144", "309355305:0:2:3=8,64", "285308528:1=16779271");

        Assert.Equal(2, bridge.GetProcessorCount());
        Assert.Equal(4, bridge.GetIntIndexA(0));
        Assert.Equal(8, bridge.GetIntIndexA(1));
        Assert.Equal(16, bridge.GetIntIndexE(1));
        Assert.Equal(3, bridge.GetIntIndexG(1));
        // Processor 0 has no entry under this key, so the getter returns -1 and does not throw.
        Assert.Equal(-1, bridge.GetIntIndexG(0));
        Assert.Equal(2400, bridge.GetIntPairA(1, 3));
        Assert.Equal(7, bridge.GetIntTripleA(1, 3, 1));
        // Only the :1:3:1 triple is stored, so changing just the last index to 0 already makes the
        // entry missing.
        Assert.Equal(-1, bridge.GetIntTripleA(1, 3, 0));
        Assert.Equal("Intel Core i7, 8 cores", bridge.GetTextIndexA(0));
        Assert.Equal("AMD Ryzen 9", bridge.GetTextIndexA(1));
        // Text getters report a missing entry as null, not as an empty string.
        Assert.Null(bridge.GetTextIndexB(0));
        Assert.Equal(65.5f, bridge.GetFloatIndexA(1));
        Assert.Equal(4200.5f, bridge.GetFloatPairA(1, 2));
        // Argument order matters: (1, 2) is stored but the swapped (2, 1) is not, so the float
        // result is -1.0f.
        Assert.Equal(-1.0f, bridge.GetFloatPairA(2, 1));
        // The feature counts as present because an entry with value 1 exists for processor 0 and
        // index 5; index 6 has no entry, so the result is false.
        Assert.True(bridge.HasFeature(0, 5));
        Assert.False(bridge.HasFeature(0, 6));

        bool supported, enabled;
        // The stored pair "1,0" is split into supported and then enabled, and the return of 1
        // shows that the entry was found.
        Assert.Equal(1, bridge.GetSupportPair(0, out supported, out enabled));
        Assert.True(supported);
        Assert.False(enabled);
        Assert.Equal(1, bridge.GetSupportPairB(1, out supported, out enabled));
        Assert.True(supported && enabled);
        // Processor 0 has no entry under this key, so the call returns 0 and sets both flags
        // false, even though the call before left them true.
        Assert.Equal(0, bridge.GetSupportPairB(0, out supported, out enabled));
        Assert.False(supported || enabled);

        int count = 0, size = 0, associativity = 0, line = 0;
        // Count and size come from one comma-separated pair and associativity and line from
        // another, both keyed by processor 0 and the indices 2 and 3.
        bridge.GetCacheCounts(0, 2, 3, ref count, ref size);
        bridge.GetCacheAssociativity(0, 2, 3, ref associativity, ref line);
        Assert.Equal(new[] { 4, 262144, 8, 64 }, new[] { count, size, associativity, line });

        // 3650 is 100 times 36.5, so the test expects the two arguments to be multiplied.
        Assert.Equal(3650.0f, bridge.ComputeFrequency(100.0f, 36.5f));
        // The raw number stored for processor 1 must equal this TypeTable constant, so the profile
        // value and the constant have to change together.
        Assert.Equal(TypeTable.Code030, bridge.GetUintIndexA(1));
    }

    [Fact]
    public void MainboardBiosAndMemory()
    {
        // Keys with no indices each hold one machine-wide value: a piece of text, a number or a
        // comma-separated group.
        SystemInfoBridge bridge = Profile.Open(
            "272713730=ASUSTeK COMPUTER INC.", "2248156969=American Megatrends, Inc.", "691283728=3",
            "2416052372=1.25", "1646617732=4,16", "158632200=4,2,5,32768", "2451665224:0=9,Multi-bit ECC");

        Assert.Equal("ASUSTeK COMPUTER INC.", bridge.GetTextValueA());
        Assert.Equal("American Megatrends, Inc.", bridge.GetTextValueE());
        Assert.Equal(3, bridge.GetIntValueA());
        Assert.Equal(1.25f, bridge.GetFloatValueB());
        // GetFloatValueC has no key in this profile, so it returns -1.0f.
        Assert.Equal(-1.0f, bridge.GetFloatValueC());

        int busType = 0, linkWidth = 0;
        // Both outputs are filled in order from the single "4,16" entry.
        bridge.GetPcieLink(ref busType, ref linkWidth);
        Assert.Equal(new[] { 4, 16 }, new[] { busType, linkWidth });

        int slots = 0, used = 0, map = 0, max = 0;
        bridge.GetMemorySlots(ref slots, ref used, ref map, ref max);
        Assert.Equal(new[] { 4, 2, 5, 32768 }, new[] { slots, used, map, max });

        int size = 0;
        string name = "";
        // Index 0 is found, so the call returns 1 and fills size from the first value and name
        // from the text after the comma.
        Assert.Equal(1, bridge.GetDeviceName(0, ref size, ref name));
        Assert.Equal(9, size);
        Assert.Equal("Multi-bit ECC", name);
        // Unlike the other getters, this one throws SysInfoException for a missing index and
        // returns no default value.
        SysInfoException e = Assert.Throws<SysInfoException>(() => bridge.GetDeviceName(1, ref size, ref name));
        Assert.Equal("Error while getting ECC type", e.Message);
    }

    [Fact]
    public void SpdModules()
    {
        // Several keys here are stored only for index 1, so index 0 serves as the missing case for
        // those getters.
        SystemInfoBridge bridge = Profile.Open(
            "2509785193=2", "1935016247:1=8192", "537002514:0=Kingston", "537002514:1=Corsair",
            "54088579:1=800.5", "558311540:1=2023,17", "1900359794:0=2", "663168579:1=3",
            "420517153:1:0=1600,9,1.5", "1232291687:1:0=1600,9,9,24,9,33,1.35", "1081551113:1:0=1",
            "427237465:1:0:2=1333,8", "1982306436:1:0=9,24,9,1.5,1600,9", "2168939301:1=0,1,82");

        Assert.Equal(2, bridge.GetIntValueJ());
        Assert.Equal(8192, bridge.GetIntIndexK(1));
        Assert.Equal(-1, bridge.GetIntIndexK(0));
        Assert.Equal("Kingston", bridge.GetTextIndexF(0));
        Assert.Equal("Corsair", bridge.GetTextIndexF(1));
        Assert.Equal(800.5f, bridge.GetFloatIndexD(1));

        int year = 0, week = 0;
        // No date is stored for module 0, so the call returns 0 and year and week keep their
        // starting zeros.
        Assert.Equal(0, bridge.GetSpdDate(0, ref year, ref week));
        Assert.Equal(new[] { 0, 0 }, new[] { year, week });
        Assert.Equal(1, bridge.GetSpdDate(1, ref year, ref week));
        Assert.Equal(new[] { 2023, 17 }, new[] { year, week });

        int revision = 0;
        // Each of these two getters has its own key, stored for module 0 with revision 2 and for
        // module 1 with revision 3.
        Assert.Equal(1, bridge.GetSpdEpp(0, ref revision));
        Assert.Equal(2, revision);
        Assert.Equal(0, bridge.GetSpdEpp(1, ref revision));
        Assert.Equal(1, bridge.GetSpdXmp(1, ref revision));
        Assert.Equal(3, revision);

        float frequency = 0, cl = 0, rcd = 0, ras = 0, rp = 0, rc = 0, vdd = 0, maxCl = 0;
        // The three values 1600,9,1.5 stored for indices 1 and 0 fill frequency, cl and vdd, in
        // that order.
        bridge.GetSpdProfile(1, 0, ref frequency, ref cl, ref vdd);
        Assert.Equal(new[] { 1600f, 9f, 1.5f }, new[] { frequency, cl, vdd });
        // A separate key with seven values fills the longer call, and its vdd of 1.35 overwrites
        // the 1.5 set by the call before.
        bridge.GetSpdTimings(1, 0, ref frequency, ref cl, ref rcd, ref ras, ref rp, ref rc, ref vdd);
        Assert.Equal(new[] { 1600f, 9f, 9f, 24f, 9f, 33f, 1.35f }, new[] { frequency, cl, rcd, ras, rp, rc, vdd });
        Assert.Equal(1, bridge.GetSpdProfileCheck(1, 0));
        // Nothing is stored for profile 1 of module 1, so the check returns -1.
        Assert.Equal(-1, bridge.GetSpdProfileCheck(1, 1));
        // The extra index 2 selects the stored entry 1333,8.
        bridge.GetSpdProfileCl(1, 0, 2, ref frequency, ref cl);
        Assert.Equal(new[] { 1333f, 8f }, new[] { frequency, cl });

        int maxFrequency = 0;
        // The six values fill rcd, ras, rp, vdd, maxFrequency and maxCl in order; maxFrequency is
        // the only int, so it is checked apart from the float array.
        bridge.GetSpdProfileTiming(1, 0, ref rcd, ref ras, ref rp, ref vdd, ref maxFrequency, ref maxCl);
        Assert.Equal(new[] { 9f, 24f, 9f, 1.5f, 9f }, new[] { rcd, ras, rp, vdd, maxCl });
        Assert.Equal(1600, maxFrequency);

        // Because every output starts at -1, the check shows that the call really wrote each one,
        // including host 0.
        int host = -1, channel = -1, address = -1;
        Assert.Equal(1, bridge.GetSpdLocation(1, ref host, ref channel, ref address));
        Assert.Equal(new[] { 0, 1, 82 }, new[] { host, channel, address });
    }

    [Fact]
    public void DisplayAdapters()
    {
        // Every indexed entry except the float triple belongs to adapter 1, so adapter 0 is the
        // missing case for the TryGet calls and for GetAdapterIds.
        SystemInfoBridge bridge = Profile.Open(
            "556045461=2", "268793432:1=5", "2458931719:0=Intel UHD 630", "2458931719:1=GeForce RTX 3070",
            "1477837652:2:1:0=1725.5", "2304315700:1:0=65", "1480814744:1=3", "628508208:1=8192",
            "1646617733:1=256", "689520768:1=2,1", "1077416834=NVIDIA 551.23", "70477703=WDDM 3.1",
            "1090652313:1=4318,9348,161,5197,18434");

        Assert.Equal(2, bridge.GetIntValueK());
        Assert.Equal(5, bridge.GetIntIndexN(1));
        Assert.Equal("Intel UHD 630", bridge.GetTextIndexJ(0));
        Assert.Equal("GeForce RTX 3070", bridge.GetTextIndexJ(1));
        Assert.Equal(1725.5f, bridge.GetFloatTripleA(2, 1, 0));
        Assert.Equal(65f, bridge.GetFloatPairD(1, 0));

        int type = 0, size = 0, busWidth = 0, busType = 0, multiVpu = 0;
        // Each TryGet returns true only when its key has an entry for that adapter.
        Assert.True(bridge.TryGetIntA(1, ref type));
        Assert.True(bridge.TryGetIntB(1, ref size));
        Assert.True(bridge.TryGetIntC(1, ref busWidth));
        Assert.True(bridge.TryGetPairA(1, ref busType, ref multiVpu));
        Assert.Equal(new[] { 3, 8192, 256, 2, 1 }, new[] { type, size, busWidth, busType, multiVpu });
        Assert.False(bridge.TryGetIntA(0, ref type));
        Assert.False(bridge.TryGetIntB(0, ref size));
        Assert.False(bridge.TryGetIntC(0, ref busWidth));
        Assert.False(bridge.TryGetPairA(0, ref busType, ref multiVpu));

        // These text lookups take no index and return the stored text as it was written, spaces
        // and dots included.
        Assert.Equal("NVIDIA 551.23", bridge.TryGetTextA());
        Assert.Equal("WDDM 3.1", bridge.TryGetTextB());

        int vendor = 0, device = 0, revision = 0, subvendor = 0, subModel = 0;
        // The five comma-separated values fill vendor, device, revision, subvendor and subModel in
        // order, and the return of 1 means found; adapter 0 returns 0.
        Assert.Equal(1, bridge.GetAdapterIds(1, ref vendor, ref device, ref revision, ref subvendor, ref subModel));
        Assert.Equal(new[] { 4318, 9348, 161, 5197, 18434 }, new[] { vendor, device, revision, subvendor, subModel });
        Assert.Equal(0, bridge.GetAdapterIds(0, ref vendor, ref device, ref revision, ref subvendor, ref subModel));
    }

    [Fact]
    public void Sensors()
    {
        // The sensor key takes three indices and a value of five fields: a name, a raw integer,
        // then value, min and max.
        SystemInfoBridge bridge = Profile.Open(
            "1414558067=2", "678528595:1=Nuvoton NCT6798D", "56980841:1:2:1=CPU Core,45,45.5,30,80.25",
            "1419055688:1=1,2,45.5");

        Assert.Equal(2, bridge.GetIntValueL());
        Assert.Equal("Nuvoton NCT6798D", bridge.GetTextIndexL(1));

        string name = null;
        int raw = 0;
        float value = 0, min = 0, max = 0;
        // Only the index set 1,2,1 is stored, so changing the first index to 0 in the next check
        // is enough to miss it.
        Assert.True(bridge.TryGetSensor(1, 2, 1, ref name, ref raw, ref value, ref min, ref max));
        Assert.Equal("CPU Core", name);
        Assert.Equal(45, raw);
        Assert.Equal(new[] { 45.5f, 30f, 80.25f }, new[] { value, min, max });
        Assert.False(bridge.TryGetSensor(0, 2, 1, ref name, ref raw, ref value, ref min, ref max));

        int hwm = 0, sensor = 0;
        // The first two fields of the value are written back as hwm and sensor and the third is
        // returned, so index 1 gives 45.5.
        Assert.Equal(45.5f, bridge.GetSensorValue(1, ref hwm, ref sensor));
        Assert.Equal(new[] { 1, 2 }, new[] { hwm, sensor });
        hwm = sensor = 0;
        // Index 2 is missing: the result is -1.0f and the outputs keep the zeros set just before.
        Assert.Equal(-1.0f, bridge.GetSensorValue(2, ref hwm, ref sensor));
        Assert.Equal(new[] { 0, 0 }, new[] { hwm, sensor });

        // After a refresh delay is set, the same lookup is still expected to return the stored
        // 45.5.
        bridge.SetRefreshDelay(1, 500);
        Assert.Equal(45.5f, bridge.GetSensorValue(1, ref hwm, ref sensor));
    }

    [Fact]
    public void ValueChecks()
    {
        // These checks run on a bare bridge with no profile loaded.
        SystemInfoBridge bridge = new SystemInfoBridge();
        int error = SystemInfoBridge.ErrorResult;

        // ErrorResult narrowed to each integer width must still be rejected, so every IsValid
        // overload has to spot the error value at its own width.
        Assert.False(bridge.IsValidInt(error));
        Assert.False(bridge.IsValidUint(unchecked((uint)error)));
        Assert.False(bridge.IsValidShort((short)error));
        Assert.False(bridge.IsValidUshort(unchecked((ushort)error)));
        Assert.False(bridge.IsValidSbyte((sbyte)error));
        Assert.False(bridge.IsValidByte(unchecked((byte)error)));
        Assert.False(bridge.IsPositive(SystemInfoBridge.ErrorValue));
        // IsPositiveDouble rejects 0, so zero does not count as positive.
        Assert.False(bridge.IsPositiveDouble(0));

        // 4 fits every width, sbyte and byte included, and all six checks must accept it.
        Assert.True(bridge.IsValidInt(4));
        Assert.True(bridge.IsValidUint(4u));
        Assert.True(bridge.IsValidShort(4));
        Assert.True(bridge.IsValidUshort(4));
        Assert.True(bridge.IsValidSbyte(4));
        Assert.True(bridge.IsValidByte(4));
        Assert.True(bridge.IsPositive(0.5f));
        Assert.True(bridge.IsPositiveDouble(0.5));
    }
}
