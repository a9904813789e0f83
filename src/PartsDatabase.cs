/*
 * Builds an in-memory catalogue of upgrade parts. The constructor sizes six collections, and Init
 * fills them with literal rows. Tires and Nitros are fixed arrays written slot by slot, and each
 * row gets its own slot number as its first argument. Engines, Turbochargers, Transmissions and
 * WeightReductions are lists that Init extends in 27 blocks. Each block adds five engines, four
 * turbochargers, five transmissions and four weight reductions under one PartFirm value, so a
 * row's list index is set by its block's position. Init needs the constructor's collections. A
 * second call appends every list row again (270 engines instead of 135) but only overwrites the
 * arrays.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// The fields are public and assignable, so callers read the collections directly and can change
/// them; no accessor or copy sits in between. Being internal, the class is reachable only from its
/// own assembly.
/// </summary>
internal class PartsDatabase
{
    /// <summary>
    /// Holds twelve slots, 0 to 11, after Init. The row in slot i is built with i as its first
    /// argument, so slot and argument agree.
    /// </summary>
    public TireInfo[] Tires;

    /// <summary>
    /// Holds ten slots, 0 to 9, after Init, built the same way as Tires: slot i gets i as its first
    /// argument.
    /// </summary>
    public NitroInfo[] Nitros;

    /// <summary>
    /// Holds 135 rows after Init, five per block. Block k occupies indices 5k to 5k+4; for example,
    /// block 3 covers 15 to 19.
    /// </summary>
    public List<EngineInfo> Engines;

    /// <summary>
    /// Holds 108 rows after Init, four per block. Block k occupies indices 4k to 4k+3, so the last
    /// block covers 104 to 107.
    /// </summary>
    public List<TurbochargerInfo> Turbochargers;

    /// <summary>
    /// Uses the same five-per-block layout as Engines. Transmission 5k+j and engine 5k+j come from
    /// the same block and carry the same PartFirm.
    /// </summary>
    public List<TransmissionInfo> Transmissions;

    /// <summary>
    /// Uses the same four-per-block layout as Turbochargers. Weight reduction 4k+j shares its block
    /// and PartFirm with turbocharger 4k+j.
    /// </summary>
    public List<WeightReductionInfo> WeightReductions;



    /// <summary>
    /// Only allocates storage. The lists stay empty and the arrays keep default slots until Init
    /// runs. The capacities 135 and 108 equal exactly what Init adds (27 blocks × 5 and 27 × 4), so
    /// the lists never regrow while being filled.
    /// </summary>
    public PartsDatabase()
    {
        this.Engines = new List<EngineInfo>(135);
        this.Turbochargers = new List<TurbochargerInfo>(108);
        this.Transmissions = new List<TransmissionInfo>(135);
        this.WeightReductions = new List<WeightReductionInfo>(108);
        // Init writes slots 0 to 9 here and 0 to 11 in Tires. Writing slot 12 or beyond would
        // throw IndexOutOfRangeException unless these lengths are raised.
        this.Nitros = new NitroInfo[10];
        this.Tires = new TireInfo[12];
    }

    /// <summary>
    /// Fills every collection from constants only, so each call produces the same data. Within a
    /// list, the order of AddRange calls fixes every index, so moving or inserting a block shifts
    /// all later entries.
    /// </summary>
    public void Init()
    {
        // In every tire row the five short values rise, and the last one matches the figure in the
        // label: 160 for "F-160hp" here, 1330 in slot 11. The tiers never overlap: slot 0 tops out
        // at 160 and slot 1 starts at 170, and each later slot starts above the previous maximum.
        // The float argument also rises slot by slot, from 35.2f to 124.6f. The largest value,
        // 1330, is far below short's 32767 limit.
        this.Tires[0] = new TireInfo(0, "Tires Street Kit, F-160hp", new short[] { 130, 140, 145, 150, 160 }, 35.2f);
        this.Tires[1] = new TireInfo(1, "Tires Street Kit, F-210hp", new short[] { 170, 180, 190, 200, 210 }, 43.1f);
        this.Tires[2] = new TireInfo(2, "Tires Street Kit, F-270hp", new short[] { 230, 240, 250, 260, 270 }, 51.6f);
        // The label switches from Street to Track here while the numbers keep climbing: 290 starts
        // just above slot 2's 270.
        this.Tires[3] = new TireInfo(3, "Tires Track Kit, F-355hp", new short[] { 290, 310, 325, 340, 355 }, 59.7f);
        this.Tires[4] = new TireInfo(4, "Tires Track Kit, F-450hp", new short[] { 370, 390, 410, 430, 450 }, 68.3f);
        this.Tires[5] = new TireInfo(5, "Tires Track Kit, F-565hp", new short[] { 470, 490, 520, 540, 565 }, 75.8f);
        // The Professional labels begin at slot 6. 585 starts above slot 5's 565, so the ascending
        // order holds across the label change.
        this.Tires[6] = new TireInfo(6, "Tires Professional Kit, F-690hp", new short[] { 585, 620, 650, 670, 690 }, 85.7f);
        this.Tires[7] = new TireInfo(7, "Tires Professional Kit, F-790hp", new short[] { 710, 730, 750, 770, 790 }, 93.9f);
        // The X-Grip labels cover the last four slots, 8 to 11. The final value in slot 11, 1330,
        // is the highest tire figure.
        this.Tires[8] = new TireInfo(8, "Tires X-Grip, F-910hp", new short[] { 810, 840, 870, 895, 910 }, 98.5f);
        this.Tires[9] = new TireInfo(9, "Tires X-Grip, F-1060hp", new short[] { 930, 960, 990, 1020, 1060 }, 105.6f);
        this.Tires[10] = new TireInfo(10, "Tires X-Grip, F-1190hp", new short[] { 1070, 1110, 1140, 1170, 1190 }, 117.2f);
        this.Tires[11] = new TireInfo(11, "Tires X-Grip, F-1330hp", new short[] { 1210, 1240, 1270, 1300, 1330 }, 124.6f);
        // Each nitro row has four ascending byte values, and the last equals the label's
        // multiplier times 100: 0.25x gives 25, 1x gives 100 in slot 8, and 1.1x gives 110. A byte
        // holds 0 to 255, so a constant above 255 in one of these initializers would fail to
        // compile.
        this.Nitros[0] = new NitroInfo(0, "NOS Street Kit, 0.25x", new byte[] { 10, 15, 20, 25 });
        this.Nitros[1] = new NitroInfo(1, "NOS Street Kit, 0.35x", new byte[] { 20, 25, 30, 35 });
        this.Nitros[2] = new NitroInfo(2, "NOS Street Kit, 0.45x", new byte[] { 30, 35, 40, 45 });
        // Track labels begin at slot 3. The first value, 35, is still above slot 2's first value,
        // 30.
        this.Nitros[3] = new NitroInfo(3, "NOS Track Kit, 0.55x", new byte[] { 35, 45, 50, 55 });
        this.Nitros[4] = new NitroInfo(4, "NOS Track Kit, 0.60x", new byte[] { 45, 50, 55, 60 });
        this.Nitros[5] = new NitroInfo(5, "NOS Track Kit, 0.70x", new byte[] { 50, 60, 65, 70 });
        this.Nitros[6] = new NitroInfo(6, "NOS Professional Kit, 0.80x", new byte[] { 60, 65, 70, 80 });
        this.Nitros[7] = new NitroInfo(7, "NOS Professional Kit, 0.90x", new byte[] { 70, 80, 85, 90 });
        this.Nitros[8] = new NitroInfo(8, "NOS Professional Kit, 1x", new byte[] { 75, 85, 90, 100 });
        // Slot 9 is the only nitro row whose values pass 100, ending at 110.
        this.Nitros[9] = new NitroInfo(9, "NOS X10 Secret, 1.1x", new byte[] { 80, 90, 100, 110 });
        // Block 0 of 27, under PartFirm.CHV, fills Engines 0–4, Turbochargers 0–3, Transmissions
        // 0–4 and WeightReductions 0–3. In this and every later engine block the second argument
        // strictly rises (141 to 188 here) and the third never falls (1400 to 2000).
        this.Engines.AddRange(new EngineInfo[]
        {
            new EngineInfo(PartFirm.CHV, 141, 1400, CylDisp.L, 4),
            new EngineInfo(PartFirm.CHV, 159, 1600, CylDisp.L, 4),
            new EngineInfo(PartFirm.CHV, 165, 1600, CylDisp.L, 4),
            new EngineInfo(PartFirm.CHV, 176, 1800, CylDisp.L, 4),
            new EngineInfo(PartFirm.CHV, 188, 2000, CylDisp.L, 4)
        });
        // The values rise within the block, 9 to 31; every turbocharger block in the method keeps
        // ascending order.
        this.Turbochargers.AddRange(new TurbochargerInfo[]
        {
            new TurbochargerInfo(PartFirm.CHV, 9),
            new TurbochargerInfo(PartFirm.CHV, 15),
            new TurbochargerInfo(PartFirm.CHV, 22),
            new TurbochargerInfo(PartFirm.CHV, 31)
        });
        // The second argument opens at 0 and climbs (0, 8, 13, 19, 26) while the third falls (648
        // to 607). Every transmission block keeps both trends.
        this.Transmissions.AddRange(new TransmissionInfo[]
        {
            new TransmissionInfo(PartFirm.CHV, 0, 648, 5),
            new TransmissionInfo(PartFirm.CHV, 8, 632, 5),
            new TransmissionInfo(PartFirm.CHV, 13, 623, 5),
            new TransmissionInfo(PartFirm.CHV, 19, 616, 5),
            new TransmissionInfo(PartFirm.CHV, 26, 607, 5)
        });
        // The values ascend 22, 43, 54, 87. Every four-row weight block is ascending, though the
        // step sizes differ from block to block.
        this.WeightReductions.AddRange(new WeightReductionInfo[]
        {
            new WeightReductionInfo(PartFirm.CHV, 22),
            new WeightReductionInfo(PartFirm.CHV, 43),
            new WeightReductionInfo(PartFirm.CHV, 54),
            new WeightReductionInfo(PartFirm.CHV, 87)
        });
        // Block 1, PartFirm.VLV, fills Engines 5–9, Turbochargers 4–7, Transmissions 5–9 and
        // WeightReductions 4–7. The last engine argument moves from 4 to 5 partway through, so it
        // is not constant within a block.
        this.Engines.AddRange(new EngineInfo[]
        {
            new EngineInfo(PartFirm.VLV, 145, 1600, CylDisp.L, 4),
            new EngineInfo(PartFirm.VLV, 155, 1600, CylDisp.L, 4),
            new EngineInfo(PartFirm.VLV, 161, 2000, CylDisp.L, 4),
            new EngineInfo(PartFirm.VLV, 175, 2000, CylDisp.L, 5),
            new EngineInfo(PartFirm.VLV, 186, 2400, CylDisp.L, 5)
        });
        // These fill indices 4–7. Their values, 7 to 28, sit just below block 0's 9 to 31, so
        // turbocharger values do not rise from block to block.
        this.Turbochargers.AddRange(new TurbochargerInfo[]
        {
            new TurbochargerInfo(PartFirm.VLV, 7),
            new TurbochargerInfo(PartFirm.VLV, 14),
            new TurbochargerInfo(PartFirm.VLV, 19),
            new TurbochargerInfo(PartFirm.VLV, 28)
        });
        // The last row switches the fourth argument from 5 to 6. Wherever that argument changes
        // inside a transmission block, it only goes up.
        this.Transmissions.AddRange(new TransmissionInfo[]
        {
            new TransmissionInfo(PartFirm.VLV, 0, 643, 5),
            new TransmissionInfo(PartFirm.VLV, 8, 628, 5),
            new TransmissionInfo(PartFirm.VLV, 13, 614, 5),
            new TransmissionInfo(PartFirm.VLV, 18, 603, 5),
            new TransmissionInfo(PartFirm.VLV, 25, 587, 6)
        });
        // These fill indices 4–7, with values from 21 to 89.
        this.WeightReductions.AddRange(new WeightReductionInfo[]
        {
            new WeightReductionInfo(PartFirm.VLV, 21),
            new WeightReductionInfo(PartFirm.VLV, 37),
            new WeightReductionInfo(PartFirm.VLV, 64),
            new WeightReductionInfo(PartFirm.VLV, 89)
        });
        // Block 2, PartFirm.ADI, fills Engines 10–14, Turbochargers 8–11, Transmissions 10–14 and
        // WeightReductions 8–11. Its first engine, 154, is above block 1's 145. Across all 27
        // blocks the first engine's second argument keeps rising, ending at 480.
        this.Engines.AddRange(new EngineInfo[]
        {
            new EngineInfo(PartFirm.ADI, 154, 1200, CylDisp.L, 4),
            new EngineInfo(PartFirm.ADI, 165, 1400, CylDisp.L, 4),
            new EngineInfo(PartFirm.ADI, 171, 1600, CylDisp.L, 4),
            new EngineInfo(PartFirm.ADI, 186, 1600, CylDisp.L, 5),
            new EngineInfo(PartFirm.ADI, 197, 2000, CylDisp.L, 5)
        });
        // These fill indices 8–11. The starting value, 6, is the lowest of any turbocharger block.
        this.Turbochargers.AddRange(new TurbochargerInfo[]
        {
            new TurbochargerInfo(PartFirm.ADI, 6),
            new TurbochargerInfo(PartFirm.ADI, 12),
            new TurbochargerInfo(PartFirm.ADI, 17),
            new TurbochargerInfo(PartFirm.ADI, 26)
        });
        // These fill indices 10–14. The third argument drops 76 here (627 to 551), against 41 in
        // block 0 (648 to 607).
        this.Transmissions.AddRange(new TransmissionInfo[]
        {
            new TransmissionInfo(PartFirm.ADI, 0, 627, 5),
            new TransmissionInfo(PartFirm.ADI, 8, 613, 5),
            new TransmissionInfo(PartFirm.ADI, 17, 592, 5),
            new TransmissionInfo(PartFirm.ADI, 23, 574, 5),
            new TransmissionInfo(PartFirm.ADI, 29, 551, 6)
        });
        // These fill indices 8–11, with values from 17 to 73.
        this.WeightReductions.AddRange(new WeightReductionInfo[]
        {
            new WeightReductionInfo(PartFirm.ADI, 17),
            new WeightReductionInfo(PartFirm.ADI, 31),
            new WeightReductionInfo(PartFirm.ADI, 52),
            new WeightReductionInfo(PartFirm.ADI, 73)
        });
        // Block 3, PartFirm.DDG, fills Engines 15–19, Turbochargers 12–15, Transmissions 15–19 and
        // WeightReductions 12–15. CylDisp.V first appears here. In all rows in the method, V pairs
        // with a last argument of 6, 8 or 12, and L with 4, 5 or 6.
        this.Engines.AddRange(new EngineInfo[]
        {
            new EngineInfo(PartFirm.DDG, 170, 2000, CylDisp.L, 4),
            new EngineInfo(PartFirm.DDG, 182, 2000, CylDisp.L, 4),
            new EngineInfo(PartFirm.DDG, 189, 2400, CylDisp.L, 4),
            new EngineInfo(PartFirm.DDG, 211, 2700, CylDisp.V, 6),
            new EngineInfo(PartFirm.DDG, 218, 2800, CylDisp.V, 6)
        });
        // These fill indices 12–15, with values from 8 to 29.
        this.Turbochargers.AddRange(new TurbochargerInfo[]
        {
            new TurbochargerInfo(PartFirm.DDG, 8),
            new TurbochargerInfo(PartFirm.DDG, 14),
            new TurbochargerInfo(PartFirm.DDG, 21),
            new TurbochargerInfo(PartFirm.DDG, 29)
        });
        // These fill indices 15–19. The second argument steps by 7, 7, 5 and 5 (0, 14, 19, 24
        // after 7).
        this.Transmissions.AddRange(new TransmissionInfo[]
        {
            new TransmissionInfo(PartFirm.DDG, 0, 672, 5),
            new TransmissionInfo(PartFirm.DDG, 7, 649, 5),
            new TransmissionInfo(PartFirm.DDG, 14, 635, 5),
            new TransmissionInfo(PartFirm.DDG, 19, 623, 5),
            new TransmissionInfo(PartFirm.DDG, 24, 612, 6)
        });
        // These fill indices 12–15. The spread from 31 to 122 is 91, wider than any earlier weight
        // block.
        this.WeightReductions.AddRange(new WeightReductionInfo[]
        {
            new WeightReductionInfo(PartFirm.DDG, 31),
            new WeightReductionInfo(PartFirm.DDG, 64),
            new WeightReductionInfo(PartFirm.DDG, 89),
            new WeightReductionInfo(PartFirm.DDG, 122)
        });
        // Block 4 reuses PartFirm.CHV from block 0, so a firm value alone does not identify a
        // block. It fills Engines 20–24, Turbochargers 16–19, Transmissions 20–24 and
        // WeightReductions 16–19. Two engines share 2400 in the third argument and differ only in
        // the second.
        this.Engines.AddRange(new EngineInfo[]
        {
            new EngineInfo(PartFirm.CHV, 182, 1600, CylDisp.L, 4),
            new EngineInfo(PartFirm.CHV, 195, 1800, CylDisp.L, 4),
            new EngineInfo(PartFirm.CHV, 207, 2000, CylDisp.L, 4),
            new EngineInfo(PartFirm.CHV, 220, 2400, CylDisp.L, 4),
            new EngineInfo(PartFirm.CHV, 233, 2400, CylDisp.L, 4)
        });
        // These fill indices 16–19, with values from 12 to 34.
        this.Turbochargers.AddRange(new TurbochargerInfo[]
        {
            new TurbochargerInfo(PartFirm.CHV, 12),
            new TurbochargerInfo(PartFirm.CHV, 18),
            new TurbochargerInfo(PartFirm.CHV, 25),
            new TurbochargerInfo(PartFirm.CHV, 34)
        });
        // These fill indices 20–24. The fourth argument becomes 6 from the fourth row on.
        this.Transmissions.AddRange(new TransmissionInfo[]
        {
            new TransmissionInfo(PartFirm.CHV, 0, 622, 5),
            new TransmissionInfo(PartFirm.CHV, 8, 609, 5),
            new TransmissionInfo(PartFirm.CHV, 15, 597, 5),
            new TransmissionInfo(PartFirm.CHV, 21, 588, 6),
            new TransmissionInfo(PartFirm.CHV, 27, 567, 6)
        });
        // These fill indices 16–19, with values from 31 to 69.
        this.WeightReductions.AddRange(new WeightReductionInfo[]
        {
            new WeightReductionInfo(PartFirm.CHV, 31),
            new WeightReductionInfo(PartFirm.CHV, 43),
            new WeightReductionInfo(PartFirm.CHV, 56),
            new WeightReductionInfo(PartFirm.CHV, 69)
        });
        // Block 5 repeats PartFirm.CHV right after block 4 and fills Engines 25–29, Turbochargers
        // 20–23, Transmissions 25–29 and WeightReductions 20–23. Its first engine value, 186, is
        // lower than block 4's last, 233. Engine values therefore interleave between blocks even
        // though each block's first value rises.
        this.Engines.AddRange(new EngineInfo[]
        {
            new EngineInfo(PartFirm.CHV, 186, 3200, CylDisp.V, 6),
            new EngineInfo(PartFirm.CHV, 193, 3400, CylDisp.V, 6),
            new EngineInfo(PartFirm.CHV, 203, 3400, CylDisp.V, 6),
            new EngineInfo(PartFirm.CHV, 214, 3600, CylDisp.V, 6),
            new EngineInfo(PartFirm.CHV, 227, 3600, CylDisp.V, 6)
        });
        // These fill indices 20–23, with values from 13 to 37.
        this.Turbochargers.AddRange(new TurbochargerInfo[]
        {
            new TurbochargerInfo(PartFirm.CHV, 13),
            new TurbochargerInfo(PartFirm.CHV, 19),
            new TurbochargerInfo(PartFirm.CHV, 28),
            new TurbochargerInfo(PartFirm.CHV, 37)
        });
        // These fill indices 25–29. Only the last row has a fourth argument of 6.
        this.Transmissions.AddRange(new TransmissionInfo[]
        {
            new TransmissionInfo(PartFirm.CHV, 0, 667, 5),
            new TransmissionInfo(PartFirm.CHV, 7, 645, 5),
            new TransmissionInfo(PartFirm.CHV, 15, 632, 5),
            new TransmissionInfo(PartFirm.CHV, 21, 621, 5),
            new TransmissionInfo(PartFirm.CHV, 32, 607, 6)
        });
        // These fill indices 20–23, with values from 33 to 71.
        this.WeightReductions.AddRange(new WeightReductionInfo[]
        {
            new WeightReductionInfo(PartFirm.CHV, 33),
            new WeightReductionInfo(PartFirm.CHV, 46),
            new WeightReductionInfo(PartFirm.CHV, 58),
            new WeightReductionInfo(PartFirm.CHV, 71)
        });
        // Block 6, PartFirm.DDG, fills Engines 30–34, Turbochargers 24–27, Transmissions 30–34 and
        // WeightReductions 24–27. All five engines use CylDisp.L with 4.
        this.Engines.AddRange(new EngineInfo[]
        {
            new EngineInfo(PartFirm.DDG, 189, 1800, CylDisp.L, 4),
            new EngineInfo(PartFirm.DDG, 202, 2000, CylDisp.L, 4),
            new EngineInfo(PartFirm.DDG, 215, 2000, CylDisp.L, 4),
            new EngineInfo(PartFirm.DDG, 229, 2400, CylDisp.L, 4),
            new EngineInfo(PartFirm.DDG, 242, 2400, CylDisp.L, 4)
        });
        // These fill indices 24–27, with values from 9 to 32.
        this.Turbochargers.AddRange(new TurbochargerInfo[]
        {
            new TurbochargerInfo(PartFirm.DDG, 9),
            new TurbochargerInfo(PartFirm.DDG, 16),
            new TurbochargerInfo(PartFirm.DDG, 23),
            new TurbochargerInfo(PartFirm.DDG, 32)
        });
        // These fill indices 30–34. It is the first block where all five rows have a fourth
        // argument of 6.
        this.Transmissions.AddRange(new TransmissionInfo[]
        {
            new TransmissionInfo(PartFirm.DDG, 0, 657, 6),
            new TransmissionInfo(PartFirm.DDG, 8, 643, 6),
            new TransmissionInfo(PartFirm.DDG, 14, 632, 6),
            new TransmissionInfo(PartFirm.DDG, 22, 620, 6),
            new TransmissionInfo(PartFirm.DDG, 31, 607, 6)
        });
        // These fill indices 24–27. The first value, 12, is the smallest weight-reduction value in
        // the method.
        this.WeightReductions.AddRange(new WeightReductionInfo[]
        {
            new WeightReductionInfo(PartFirm.DDG, 12),
            new WeightReductionInfo(PartFirm.DDG, 22),
            new WeightReductionInfo(PartFirm.DDG, 31),
            new WeightReductionInfo(PartFirm.DDG, 43)
        });
        // Block 7, PartFirm.ALF, fills Engines 35–39, Turbochargers 28–31, Transmissions 35–39 and
        // WeightReductions 28–31. Two engines share 1900 in the third argument.
        this.Engines.AddRange(new EngineInfo[]
        {
            new EngineInfo(PartFirm.ALF, 192, 1800, CylDisp.L, 4),
            new EngineInfo(PartFirm.ALF, 204, 1900, CylDisp.L, 4),
            new EngineInfo(PartFirm.ALF, 213, 1900, CylDisp.L, 4),
            new EngineInfo(PartFirm.ALF, 223, 2000, CylDisp.L, 4),
            new EngineInfo(PartFirm.ALF, 236, 2200, CylDisp.L, 4)
        });
        // These fill indices 28–31, with values from 12 to 35.
        this.Turbochargers.AddRange(new TurbochargerInfo[]
        {
            new TurbochargerInfo(PartFirm.ALF, 12),
            new TurbochargerInfo(PartFirm.ALF, 18),
            new TurbochargerInfo(PartFirm.ALF, 26),
            new TurbochargerInfo(PartFirm.ALF, 35)
        });
        // These fill indices 35–39. The third-argument column 657, 643, 632, 620, 607 matches
        // block 6 exactly; only the second argument differs (0, 9, 15, 24, 36 against 0, 8, 14,
        // 22, 31).
        this.Transmissions.AddRange(new TransmissionInfo[]
        {
            new TransmissionInfo(PartFirm.ALF, 0, 657, 6),
            new TransmissionInfo(PartFirm.ALF, 9, 643, 6),
            new TransmissionInfo(PartFirm.ALF, 15, 632, 6),
            new TransmissionInfo(PartFirm.ALF, 24, 620, 6),
            new TransmissionInfo(PartFirm.ALF, 36, 607, 6)
        });
        // These fill indices 28–31, with values from 55 to 98.
        this.WeightReductions.AddRange(new WeightReductionInfo[]
        {
            new WeightReductionInfo(PartFirm.ALF, 55),
            new WeightReductionInfo(PartFirm.ALF, 67),
            new WeightReductionInfo(PartFirm.ALF, 84),
            new WeightReductionInfo(PartFirm.ALF, 98)
        });
        // Block 8, PartFirm.MSB, fills Engines 40–44, Turbochargers 32–35, Transmissions 40–44 and
        // WeightReductions 32–35.
        this.Engines.AddRange(new EngineInfo[]
        {
            new EngineInfo(PartFirm.MSB, 198, 1500, CylDisp.L, 4),
            new EngineInfo(PartFirm.MSB, 212, 1600, CylDisp.L, 4),
            new EngineInfo(PartFirm.MSB, 226, 1800, CylDisp.L, 4),
            new EngineInfo(PartFirm.MSB, 240, 2000, CylDisp.L, 4),
            new EngineInfo(PartFirm.MSB, 253, 2400, CylDisp.L, 4)
        });
        // These fill indices 32–35, with values from 11 to 34.
        this.Turbochargers.AddRange(new TurbochargerInfo[]
        {
            new TurbochargerInfo(PartFirm.MSB, 11),
            new TurbochargerInfo(PartFirm.MSB, 17),
            new TurbochargerInfo(PartFirm.MSB, 26),
            new TurbochargerInfo(PartFirm.MSB, 34)
        });
        // These fill indices 40–44. The third argument starts at 604, below every earlier block's
        // first value.
        this.Transmissions.AddRange(new TransmissionInfo[]
        {
            new TransmissionInfo(PartFirm.MSB, 0, 604, 6),
            new TransmissionInfo(PartFirm.MSB, 8, 591, 6),
            new TransmissionInfo(PartFirm.MSB, 16, 578, 6),
            new TransmissionInfo(PartFirm.MSB, 22, 555, 6),
            new TransmissionInfo(PartFirm.MSB, 34, 541, 6)
        });
        // These fill indices 32–35, with values from 66 to 187.
        this.WeightReductions.AddRange(new WeightReductionInfo[]
        {
            new WeightReductionInfo(PartFirm.MSB, 66),
            new WeightReductionInfo(PartFirm.MSB, 98),
            new WeightReductionInfo(PartFirm.MSB, 143),
            new WeightReductionInfo(PartFirm.MSB, 187)
        });
        // Block 9, PartFirm.BVR, fills Engines 45–49, Turbochargers 36–39, Transmissions 45–49 and
        // WeightReductions 36–39. CylDisp.L pairs with a last argument of 6 here for the first
        // time.
        this.Engines.AddRange(new EngineInfo[]
        {
            new EngineInfo(PartFirm.BVR, 208, 1600, CylDisp.L, 4),
            new EngineInfo(PartFirm.BVR, 220, 2000, CylDisp.L, 4),
            new EngineInfo(PartFirm.BVR, 243, 2400, CylDisp.L, 6),
            new EngineInfo(PartFirm.BVR, 262, 2800, CylDisp.L, 6),
            new EngineInfo(PartFirm.BVR, 281, 3200, CylDisp.L, 6)
        });
        // These fill indices 36–39, with values from 15 to 42.
        this.Turbochargers.AddRange(new TurbochargerInfo[]
        {
            new TurbochargerInfo(PartFirm.BVR, 15),
            new TurbochargerInfo(PartFirm.BVR, 23),
            new TurbochargerInfo(PartFirm.BVR, 31),
            new TurbochargerInfo(PartFirm.BVR, 42)
        });
        // These fill indices 45–49. The third argument falls by 92, from 570 to 478.
        this.Transmissions.AddRange(new TransmissionInfo[]
        {
            new TransmissionInfo(PartFirm.BVR, 0, 570, 6),
            new TransmissionInfo(PartFirm.BVR, 8, 553, 6),
            new TransmissionInfo(PartFirm.BVR, 16, 532, 6),
            new TransmissionInfo(PartFirm.BVR, 28, 512, 6),
            new TransmissionInfo(PartFirm.BVR, 40, 478, 6)
        });
        // These fill indices 36–39, with values from 53 to 142.
        this.WeightReductions.AddRange(new WeightReductionInfo[]
        {
            new WeightReductionInfo(PartFirm.BVR, 53),
            new WeightReductionInfo(PartFirm.BVR, 78),
            new WeightReductionInfo(PartFirm.BVR, 103),
            new WeightReductionInfo(PartFirm.BVR, 142)
        });
        // Block 10, PartFirm.LXS, fills Engines 50–54, Turbochargers 40–43, Transmissions 50–54
        // and WeightReductions 40–43. One L row with 4 is followed by four V rows with 6, so
        // CylDisp can change inside a block.
        this.Engines.AddRange(new EngineInfo[]
        {
            new EngineInfo(PartFirm.LXS, 215, 2200, CylDisp.L, 4),
            new EngineInfo(PartFirm.LXS, 231, 2500, CylDisp.V, 6),
            new EngineInfo(PartFirm.LXS, 247, 2800, CylDisp.V, 6),
            new EngineInfo(PartFirm.LXS, 256, 3200, CylDisp.V, 6),
            new EngineInfo(PartFirm.LXS, 274, 3400, CylDisp.V, 6)
        });
        // These fill indices 40–43, with values from 14 to 42.
        this.Turbochargers.AddRange(new TurbochargerInfo[]
        {
            new TurbochargerInfo(PartFirm.LXS, 14),
            new TurbochargerInfo(PartFirm.LXS, 21),
            new TurbochargerInfo(PartFirm.LXS, 32),
            new TurbochargerInfo(PartFirm.LXS, 42)
        });
        // These fill indices 50–54. The first row starts at 570, the same as block 9.
        this.Transmissions.AddRange(new TransmissionInfo[]
        {
            new TransmissionInfo(PartFirm.LXS, 0, 570, 6),
            new TransmissionInfo(PartFirm.LXS, 9, 559, 6),
            new TransmissionInfo(PartFirm.LXS, 16, 541, 6),
            new TransmissionInfo(PartFirm.LXS, 28, 524, 6),
            new TransmissionInfo(PartFirm.LXS, 35, 506, 6)
        });
        // These fill indices 40–43. The last value, 273, is the largest weight-reduction value in
        // the method.
        this.WeightReductions.AddRange(new WeightReductionInfo[]
        {
            new WeightReductionInfo(PartFirm.LXS, 89),
            new WeightReductionInfo(PartFirm.LXS, 145),
            new WeightReductionInfo(PartFirm.LXS, 205),
            new WeightReductionInfo(PartFirm.LXS, 273)
        });
        // Block 11, PartFirm.ADI, fills Engines 55–59, Turbochargers 44–47, Transmissions 55–59
        // and WeightReductions 44–47.
        this.Engines.AddRange(new EngineInfo[]
        {
            new EngineInfo(PartFirm.ADI, 225, 1800, CylDisp.L, 4),
            new EngineInfo(PartFirm.ADI, 236, 2000, CylDisp.L, 4),
            new EngineInfo(PartFirm.ADI, 246, 2200, CylDisp.L, 4),
            new EngineInfo(PartFirm.ADI, 272, 2500, CylDisp.L, 5),
            new EngineInfo(PartFirm.ADI, 288, 2800, CylDisp.L, 5)
        });
        // These fill indices 44–47, with values from 16 to 46.
        this.Turbochargers.AddRange(new TurbochargerInfo[]
        {
            new TurbochargerInfo(PartFirm.ADI, 16),
            new TurbochargerInfo(PartFirm.ADI, 24),
            new TurbochargerInfo(PartFirm.ADI, 35),
            new TurbochargerInfo(PartFirm.ADI, 46)
        });
        // These fill indices 55–59, with the third argument falling from 563 to 481.
        this.Transmissions.AddRange(new TransmissionInfo[]
        {
            new TransmissionInfo(PartFirm.ADI, 0, 563, 6),
            new TransmissionInfo(PartFirm.ADI, 9, 546, 6),
            new TransmissionInfo(PartFirm.ADI, 16, 524, 6),
            new TransmissionInfo(PartFirm.ADI, 28, 503, 6),
            new TransmissionInfo(PartFirm.ADI, 37, 481, 6)
        });
        // These fill indices 44–47, with values from 39 to 124.
        this.WeightReductions.AddRange(new WeightReductionInfo[]
        {
            new WeightReductionInfo(PartFirm.ADI, 39),
            new WeightReductionInfo(PartFirm.ADI, 67),
            new WeightReductionInfo(PartFirm.ADI, 93),
            new WeightReductionInfo(PartFirm.ADI, 124)
        });
        // Block 12, PartFirm.ADI again, directly after block 11. It fills Engines 60–64,
        // Turbochargers 48–51, Transmissions 60–64 and WeightReductions 48–51. Its last engine is
        // the first row with a last argument of 8, paired with V.
        this.Engines.AddRange(new EngineInfo[]
        {
            new EngineInfo(PartFirm.ADI, 245, 2500, CylDisp.V, 6),
            new EngineInfo(PartFirm.ADI, 262, 2800, CylDisp.V, 6),
            new EngineInfo(PartFirm.ADI, 279, 3000, CylDisp.V, 6),
            new EngineInfo(PartFirm.ADI, 296, 3000, CylDisp.V, 6),
            new EngineInfo(PartFirm.ADI, 343, 4000, CylDisp.V, 8)
        });
        // These fill indices 48–51, with values from 14 to 45.
        this.Turbochargers.AddRange(new TurbochargerInfo[]
        {
            new TurbochargerInfo(PartFirm.ADI, 14),
            new TurbochargerInfo(PartFirm.ADI, 23),
            new TurbochargerInfo(PartFirm.ADI, 34),
            new TurbochargerInfo(PartFirm.ADI, 45)
        });
        // These fill indices 60–64, with the third argument falling from 578 to 487.
        this.Transmissions.AddRange(new TransmissionInfo[]
        {
            new TransmissionInfo(PartFirm.ADI, 0, 578, 6),
            new TransmissionInfo(PartFirm.ADI, 9, 554, 6),
            new TransmissionInfo(PartFirm.ADI, 17, 531, 6),
            new TransmissionInfo(PartFirm.ADI, 26, 507, 6),
            new TransmissionInfo(PartFirm.ADI, 35, 487, 6)
        });
        // These fill indices 48–51, with values from 49 to 156.
        this.WeightReductions.AddRange(new WeightReductionInfo[]
        {
            new WeightReductionInfo(PartFirm.ADI, 49),
            new WeightReductionInfo(PartFirm.ADI, 78),
            new WeightReductionInfo(PartFirm.ADI, 112),
            new WeightReductionInfo(PartFirm.ADI, 156)
        });
        // Block 13, PartFirm.BVR, fills Engines 65–69, Turbochargers 52–55, Transmissions 65–69
        // and WeightReductions 52–55.
        this.Engines.AddRange(new EngineInfo[]
        {
            new EngineInfo(PartFirm.BVR, 271, 2000, CylDisp.L, 4),
            new EngineInfo(PartFirm.BVR, 301, 2500, CylDisp.L, 4),
            new EngineInfo(PartFirm.BVR, 339, 3000, CylDisp.L, 6),
            new EngineInfo(PartFirm.BVR, 360, 3200, CylDisp.L, 6),
            new EngineInfo(PartFirm.BVR, 382, 3600, CylDisp.L, 6)
        });
        // These fill indices 52–55, with values from 22 to 51.
        this.Turbochargers.AddRange(new TurbochargerInfo[]
        {
            new TurbochargerInfo(PartFirm.BVR, 22),
            new TurbochargerInfo(PartFirm.BVR, 34),
            new TurbochargerInfo(PartFirm.BVR, 42),
            new TurbochargerInfo(PartFirm.BVR, 51)
        });
        // These fill indices 65–69. The third argument falls by 104, from 511 to 407.
        this.Transmissions.AddRange(new TransmissionInfo[]
        {
            new TransmissionInfo(PartFirm.BVR, 0, 511, 6),
            new TransmissionInfo(PartFirm.BVR, 10, 486, 6),
            new TransmissionInfo(PartFirm.BVR, 24, 455, 6),
            new TransmissionInfo(PartFirm.BVR, 33, 432, 6),
            new TransmissionInfo(PartFirm.BVR, 42, 407, 6)
        });
        // These fill indices 52–55, with values from 31 to 72.
        this.WeightReductions.AddRange(new WeightReductionInfo[]
        {
            new WeightReductionInfo(PartFirm.BVR, 31),
            new WeightReductionInfo(PartFirm.BVR, 42),
            new WeightReductionInfo(PartFirm.BVR, 54),
            new WeightReductionInfo(PartFirm.BVR, 72)
        });
        // Block 14, PartFirm.CRL, fills Engines 70–74, Turbochargers 56–59, Transmissions 70–74
        // and WeightReductions 56–59. Every engine is V with 6.
        this.Engines.AddRange(new EngineInfo[]
        {
            new EngineInfo(PartFirm.CRL, 284, 2700, CylDisp.V, 6),
            new EngineInfo(PartFirm.CRL, 305, 3000, CylDisp.V, 6),
            new EngineInfo(PartFirm.CRL, 322, 3500, CylDisp.V, 6),
            new EngineInfo(PartFirm.CRL, 335, 3800, CylDisp.V, 6),
            new EngineInfo(PartFirm.CRL, 364, 4000, CylDisp.V, 6)
        });
        // These fill indices 56–59, with values from 25 to 58.
        this.Turbochargers.AddRange(new TurbochargerInfo[]
        {
            new TurbochargerInfo(PartFirm.CRL, 25),
            new TurbochargerInfo(PartFirm.CRL, 35),
            new TurbochargerInfo(PartFirm.CRL, 46),
            new TurbochargerInfo(PartFirm.CRL, 58)
        });
        // These fill indices 70–74, with the third argument falling from 548 to 486.
        this.Transmissions.AddRange(new TransmissionInfo[]
        {
            new TransmissionInfo(PartFirm.CRL, 0, 548, 6),
            new TransmissionInfo(PartFirm.CRL, 11, 536, 6),
            new TransmissionInfo(PartFirm.CRL, 23, 524, 6),
            new TransmissionInfo(PartFirm.CRL, 31, 507, 6),
            new TransmissionInfo(PartFirm.CRL, 39, 486, 6)
        });
        // These fill indices 56–59, with values from 29 to 84.
        this.WeightReductions.AddRange(new WeightReductionInfo[]
        {
            new WeightReductionInfo(PartFirm.CRL, 29),
            new WeightReductionInfo(PartFirm.CRL, 45),
            new WeightReductionInfo(PartFirm.CRL, 63),
            new WeightReductionInfo(PartFirm.CRL, 84)
        });
        // Block 15, PartFirm.CDL, fills Engines 75–79, Turbochargers 60–63, Transmissions 75–79
        // and WeightReductions 60–63.
        this.Engines.AddRange(new EngineInfo[]
        {
            new EngineInfo(PartFirm.CDL, 292, 2700, CylDisp.V, 6),
            new EngineInfo(PartFirm.CDL, 312, 3000, CylDisp.V, 6),
            new EngineInfo(PartFirm.CDL, 331, 3200, CylDisp.V, 6),
            new EngineInfo(PartFirm.CDL, 353, 3400, CylDisp.V, 6),
            new EngineInfo(PartFirm.CDL, 378, 3600, CylDisp.V, 6)
        });
        // These fill indices 60–63, with values from 22 to 55.
        this.Turbochargers.AddRange(new TurbochargerInfo[]
        {
            new TurbochargerInfo(PartFirm.CDL, 22),
            new TurbochargerInfo(PartFirm.CDL, 31),
            new TurbochargerInfo(PartFirm.CDL, 42),
            new TurbochargerInfo(PartFirm.CDL, 55)
        });
        // These fill indices 75–79. The second argument's last step is 18 (28 to 46), larger than
        // the earlier steps of 8, 9 and 11.
        this.Transmissions.AddRange(new TransmissionInfo[]
        {
            new TransmissionInfo(PartFirm.CDL, 0, 533, 6),
            new TransmissionInfo(PartFirm.CDL, 8, 524, 6),
            new TransmissionInfo(PartFirm.CDL, 17, 508, 6),
            new TransmissionInfo(PartFirm.CDL, 28, 492, 6),
            new TransmissionInfo(PartFirm.CDL, 46, 479, 6)
        });
        // These fill indices 60–63, with values from 37 to 102.
        this.WeightReductions.AddRange(new WeightReductionInfo[]
        {
            new WeightReductionInfo(PartFirm.CDL, 37),
            new WeightReductionInfo(PartFirm.CDL, 59),
            new WeightReductionInfo(PartFirm.CDL, 82),
            new WeightReductionInfo(PartFirm.CDL, 102)
        });
        // Block 16, PartFirm.FRD, fills Engines 80–84, Turbochargers 64–67, Transmissions 80–84
        // and WeightReductions 64–67. Two engines share 4600 in the third argument.
        this.Engines.AddRange(new EngineInfo[]
        {
            new EngineInfo(PartFirm.FRD, 300, 4000, CylDisp.V, 6),
            new EngineInfo(PartFirm.FRD, 333, 4200, CylDisp.V, 6),
            new EngineInfo(PartFirm.FRD, 354, 4600, CylDisp.V, 6),
            new EngineInfo(PartFirm.FRD, 378, 4600, CylDisp.V, 6),
            new EngineInfo(PartFirm.FRD, 405, 4800, CylDisp.V, 8)
        });
        // These fill indices 64–67, with values from 28 to 65.
        this.Turbochargers.AddRange(new TurbochargerInfo[]
        {
            new TurbochargerInfo(PartFirm.FRD, 28),
            new TurbochargerInfo(PartFirm.FRD, 39),
            new TurbochargerInfo(PartFirm.FRD, 52),
            new TurbochargerInfo(PartFirm.FRD, 65)
        });
        // These fill indices 80–84, with the third argument falling from 522 to 462.
        this.Transmissions.AddRange(new TransmissionInfo[]
        {
            new TransmissionInfo(PartFirm.FRD, 0, 522, 6),
            new TransmissionInfo(PartFirm.FRD, 9, 509, 6),
            new TransmissionInfo(PartFirm.FRD, 17, 491, 6),
            new TransmissionInfo(PartFirm.FRD, 31, 478, 6),
            new TransmissionInfo(PartFirm.FRD, 44, 462, 6)
        });
        // These fill indices 64–67, with values from 41 to 143.
        this.WeightReductions.AddRange(new WeightReductionInfo[]
        {
            new WeightReductionInfo(PartFirm.FRD, 41),
            new WeightReductionInfo(PartFirm.FRD, 67),
            new WeightReductionInfo(PartFirm.FRD, 105),
            new WeightReductionInfo(PartFirm.FRD, 143)
        });
        // Block 17, PartFirm.CHV, fills Engines 85–89, Turbochargers 68–71, Transmissions 85–89
        // and WeightReductions 68–71. The third argument jumps from 4200 to 6200 at the same row
        // where the last argument changes from 6 to 8.
        this.Engines.AddRange(new EngineInfo[]
        {
            new EngineInfo(PartFirm.CHV, 307, 3600, CylDisp.V, 6),
            new EngineInfo(PartFirm.CHV, 325, 3600, CylDisp.V, 6),
            new EngineInfo(PartFirm.CHV, 335, 4200, CylDisp.V, 6),
            new EngineInfo(PartFirm.CHV, 371, 6200, CylDisp.V, 8),
            new EngineInfo(PartFirm.CHV, 399, 6200, CylDisp.V, 8)
        });
        // These fill indices 68–71, with values from 25 to 63.
        this.Turbochargers.AddRange(new TurbochargerInfo[]
        {
            new TurbochargerInfo(PartFirm.CHV, 25),
            new TurbochargerInfo(PartFirm.CHV, 37),
            new TurbochargerInfo(PartFirm.CHV, 51),
            new TurbochargerInfo(PartFirm.CHV, 63)
        });
        // These fill indices 85–89. The third argument goes below 400 for the first time, ending
        // at 393.
        this.Transmissions.AddRange(new TransmissionInfo[]
        {
            new TransmissionInfo(PartFirm.CHV, 0, 488, 6),
            new TransmissionInfo(PartFirm.CHV, 12, 467, 6),
            new TransmissionInfo(PartFirm.CHV, 25, 446, 6),
            new TransmissionInfo(PartFirm.CHV, 38, 422, 6),
            new TransmissionInfo(PartFirm.CHV, 51, 393, 6)
        });
        // These fill indices 68–71, with values from 34 to 87.
        this.WeightReductions.AddRange(new WeightReductionInfo[]
        {
            new WeightReductionInfo(PartFirm.CHV, 34),
            new WeightReductionInfo(PartFirm.CHV, 51),
            new WeightReductionInfo(PartFirm.CHV, 68),
            new WeightReductionInfo(PartFirm.CHV, 87)
        });
        // Block 18, PartFirm.BVR, fills Engines 90–94, Turbochargers 72–75, Transmissions 90–94
        // and WeightReductions 72–75.
        this.Engines.AddRange(new EngineInfo[]
        {
            new EngineInfo(PartFirm.BVR, 325, 3000, CylDisp.L, 6),
            new EngineInfo(PartFirm.BVR, 348, 3200, CylDisp.L, 6),
            new EngineInfo(PartFirm.BVR, 361, 3600, CylDisp.L, 6),
            new EngineInfo(PartFirm.BVR, 393, 4400, CylDisp.V, 8),
            new EngineInfo(PartFirm.BVR, 429, 4400, CylDisp.V, 8)
        });
        // These fill indices 72–75, with values from 26 to 71.
        this.Turbochargers.AddRange(new TurbochargerInfo[]
        {
            new TurbochargerInfo(PartFirm.BVR, 26),
            new TurbochargerInfo(PartFirm.BVR, 41),
            new TurbochargerInfo(PartFirm.BVR, 55),
            new TurbochargerInfo(PartFirm.BVR, 71)
        });
        // These fill indices 90–94. The first step, 532 to 487, is the largest drop in this block.
        this.Transmissions.AddRange(new TransmissionInfo[]
        {
            new TransmissionInfo(PartFirm.BVR, 0, 532, 6),
            new TransmissionInfo(PartFirm.BVR, 13, 487, 6),
            new TransmissionInfo(PartFirm.BVR, 27, 456, 6),
            new TransmissionInfo(PartFirm.BVR, 42, 433, 6),
            new TransmissionInfo(PartFirm.BVR, 57, 418, 6)
        });
        // These fill indices 72–75, with values from 22 to 62.
        this.WeightReductions.AddRange(new WeightReductionInfo[]
        {
            new WeightReductionInfo(PartFirm.BVR, 22),
            new WeightReductionInfo(PartFirm.BVR, 34),
            new WeightReductionInfo(PartFirm.BVR, 43),
            new WeightReductionInfo(PartFirm.BVR, 62)
        });
        // Block 19, PartFirm.BVR again, fills Engines 95–99, Turbochargers 76–79, Transmissions
        // 95–99 and WeightReductions 76–79. Its rows are close to block 18's (first engine 330
        // against 325). The lists keep both, since nothing here merges or deduplicates entries.
        this.Engines.AddRange(new EngineInfo[]
        {
            new EngineInfo(PartFirm.BVR, 330, 3000, CylDisp.L, 6),
            new EngineInfo(PartFirm.BVR, 347, 3200, CylDisp.L, 6),
            new EngineInfo(PartFirm.BVR, 366, 3600, CylDisp.L, 6),
            new EngineInfo(PartFirm.BVR, 409, 4400, CylDisp.V, 8),
            new EngineInfo(PartFirm.BVR, 449, 4800, CylDisp.V, 8)
        });
        // These fill indices 76–79, with values from 23 to 69.
        this.Turbochargers.AddRange(new TurbochargerInfo[]
        {
            new TurbochargerInfo(PartFirm.BVR, 23),
            new TurbochargerInfo(PartFirm.BVR, 39),
            new TurbochargerInfo(PartFirm.BVR, 53),
            new TurbochargerInfo(PartFirm.BVR, 69)
        });
        // These fill indices 95–99, with the third argument falling from 496 to 402.
        this.Transmissions.AddRange(new TransmissionInfo[]
        {
            new TransmissionInfo(PartFirm.BVR, 0, 496, 6),
            new TransmissionInfo(PartFirm.BVR, 14, 472, 6),
            new TransmissionInfo(PartFirm.BVR, 29, 441, 6),
            new TransmissionInfo(PartFirm.BVR, 46, 425, 6),
            new TransmissionInfo(PartFirm.BVR, 58, 402, 6)
        });
        // These fill indices 76–79, with values from 86 to 213.
        this.WeightReductions.AddRange(new WeightReductionInfo[]
        {
            new WeightReductionInfo(PartFirm.BVR, 86),
            new WeightReductionInfo(PartFirm.BVR, 117),
            new WeightReductionInfo(PartFirm.BVR, 153),
            new WeightReductionInfo(PartFirm.BVR, 213)
        });
        // Block 20, PartFirm.PRH, fills Engines 100–104, Turbochargers 80–83, Transmissions
        // 100–104 and WeightReductions 80–83.
        this.Engines.AddRange(new EngineInfo[]
        {
            new EngineInfo(PartFirm.PRH, 365, 3000, CylDisp.V, 6),
            new EngineInfo(PartFirm.PRH, 383, 3400, CylDisp.V, 6),
            new EngineInfo(PartFirm.PRH, 405, 3600, CylDisp.V, 6),
            new EngineInfo(PartFirm.PRH, 449, 4800, CylDisp.V, 8),
            new EngineInfo(PartFirm.PRH, 478, 4800, CylDisp.V, 8)
        });
        // These fill indices 80–83, with values from 32 to 81.
        this.Turbochargers.AddRange(new TurbochargerInfo[]
        {
            new TurbochargerInfo(PartFirm.PRH, 32),
            new TurbochargerInfo(PartFirm.PRH, 45),
            new TurbochargerInfo(PartFirm.PRH, 64),
            new TurbochargerInfo(PartFirm.PRH, 81)
        });
        // These fill indices 100–104, with the third argument falling from 462 to 368.
        this.Transmissions.AddRange(new TransmissionInfo[]
        {
            new TransmissionInfo(PartFirm.PRH, 0, 462, 6),
            new TransmissionInfo(PartFirm.PRH, 15, 441, 6),
            new TransmissionInfo(PartFirm.PRH, 34, 415, 6),
            new TransmissionInfo(PartFirm.PRH, 48, 395, 6),
            new TransmissionInfo(PartFirm.PRH, 67, 368, 6)
        });
        // These fill indices 80–83, with values from 59 to 142.
        this.WeightReductions.AddRange(new WeightReductionInfo[]
        {
            new WeightReductionInfo(PartFirm.PRH, 59),
            new WeightReductionInfo(PartFirm.PRH, 85),
            new WeightReductionInfo(PartFirm.PRH, 108),
            new WeightReductionInfo(PartFirm.PRH, 142)
        });
        // Block 21, PartFirm.CHV, fills Engines 105–109, Turbochargers 84–87, Transmissions
        // 105–109 and WeightReductions 84–87. An L row with 6 leads, followed by four V rows with
        // 8.
        this.Engines.AddRange(new EngineInfo[]
        {
            new EngineInfo(PartFirm.CHV, 378, 5000, CylDisp.L, 6),
            new EngineInfo(PartFirm.CHV, 420, 5400, CylDisp.V, 8),
            new EngineInfo(PartFirm.CHV, 442, 5700, CylDisp.V, 8),
            new EngineInfo(PartFirm.CHV, 473, 6500, CylDisp.V, 8),
            new EngineInfo(PartFirm.CHV, 510, 7000, CylDisp.V, 8)
        });
        // These fill indices 84–87, with values from 47 to 95.
        this.Turbochargers.AddRange(new TurbochargerInfo[]
        {
            new TurbochargerInfo(PartFirm.CHV, 47),
            new TurbochargerInfo(PartFirm.CHV, 59),
            new TurbochargerInfo(PartFirm.CHV, 78),
            new TurbochargerInfo(PartFirm.CHV, 95)
        });
        // These fill indices 105–109. The fourth argument is 3 in the first row and then 4. Values
        // below 5 occur only in this block and block 22.
        this.Transmissions.AddRange(new TransmissionInfo[]
        {
            new TransmissionInfo(PartFirm.CHV, 0, 582, 3),
            new TransmissionInfo(PartFirm.CHV, 17, 567, 4),
            new TransmissionInfo(PartFirm.CHV, 36, 549, 4),
            new TransmissionInfo(PartFirm.CHV, 53, 531, 4),
            new TransmissionInfo(PartFirm.CHV, 79, 512, 4)
        });
        // These fill indices 84–87, with values from 45 to 112.
        this.WeightReductions.AddRange(new WeightReductionInfo[]
        {
            new WeightReductionInfo(PartFirm.CHV, 45),
            new WeightReductionInfo(PartFirm.CHV, 68),
            new WeightReductionInfo(PartFirm.CHV, 89),
            new WeightReductionInfo(PartFirm.CHV, 112)
        });
        // Block 22, PartFirm.FRD, fills Engines 110–114, Turbochargers 88–91, Transmissions
        // 110–114 and WeightReductions 88–91. Every engine is V with 8.
        this.Engines.AddRange(new EngineInfo[]
        {
            new EngineInfo(PartFirm.FRD, 386, 4700, CylDisp.V, 8),
            new EngineInfo(PartFirm.FRD, 413, 4900, CylDisp.V, 8),
            new EngineInfo(PartFirm.FRD, 440, 6400, CylDisp.V, 8),
            new EngineInfo(PartFirm.FRD, 467, 7000, CylDisp.V, 8),
            new EngineInfo(PartFirm.FRD, 494, 7000, CylDisp.V, 8)
        });
        // These fill indices 88–91, with values from 43 to 99.
        this.Turbochargers.AddRange(new TurbochargerInfo[]
        {
            new TurbochargerInfo(PartFirm.FRD, 43),
            new TurbochargerInfo(PartFirm.FRD, 63),
            new TurbochargerInfo(PartFirm.FRD, 82),
            new TurbochargerInfo(PartFirm.FRD, 99)
        });
        // These fill indices 110–114. As in block 21, the fourth argument starts at 3 and then
        // stays at 4.
        this.Transmissions.AddRange(new TransmissionInfo[]
        {
            new TransmissionInfo(PartFirm.FRD, 0, 573, 3),
            new TransmissionInfo(PartFirm.FRD, 23, 554, 4),
            new TransmissionInfo(PartFirm.FRD, 45, 532, 4),
            new TransmissionInfo(PartFirm.FRD, 66, 517, 4),
            new TransmissionInfo(PartFirm.FRD, 86, 505, 4)
        });
        // These fill indices 88–91, with values from 32 to 93.
        this.WeightReductions.AddRange(new WeightReductionInfo[]
        {
            new WeightReductionInfo(PartFirm.FRD, 32),
            new WeightReductionInfo(PartFirm.FRD, 54),
            new WeightReductionInfo(PartFirm.FRD, 75),
            new WeightReductionInfo(PartFirm.FRD, 93)
        });
        // Block 23, PartFirm.CHV, fills Engines 115–119, Turbochargers 92–95, Transmissions
        // 115–119 and WeightReductions 92–95.
        this.Engines.AddRange(new EngineInfo[]
        {
            new EngineInfo(PartFirm.CHV, 390, 6000, CylDisp.V, 8),
            new EngineInfo(PartFirm.CHV, 421, 6200, CylDisp.V, 8),
            new EngineInfo(PartFirm.CHV, 452, 6400, CylDisp.V, 8),
            new EngineInfo(PartFirm.CHV, 491, 6800, CylDisp.V, 8),
            new EngineInfo(PartFirm.CHV, 530, 7000, CylDisp.V, 8)
        });
        // These fill indices 92–95. The last value, 111, is the first turbocharger value above
        // 100.
        this.Turbochargers.AddRange(new TurbochargerInfo[]
        {
            new TurbochargerInfo(PartFirm.CHV, 37),
            new TurbochargerInfo(PartFirm.CHV, 52),
            new TurbochargerInfo(PartFirm.CHV, 84),
            new TurbochargerInfo(PartFirm.CHV, 111)
        });
        // These fill indices 115–119. The first third argument, 378, is lower than any earlier
        // block's first row.
        this.Transmissions.AddRange(new TransmissionInfo[]
        {
            new TransmissionInfo(PartFirm.CHV, 0, 378, 6),
            new TransmissionInfo(PartFirm.CHV, 23, 355, 6),
            new TransmissionInfo(PartFirm.CHV, 43, 328, 6),
            new TransmissionInfo(PartFirm.CHV, 69, 304, 6),
            new TransmissionInfo(PartFirm.CHV, 91, 289, 6)
        });
        // These fill indices 92–95, with values from 78 to 214.
        this.WeightReductions.AddRange(new WeightReductionInfo[]
        {
            new WeightReductionInfo(PartFirm.CHV, 78),
            new WeightReductionInfo(PartFirm.CHV, 113),
            new WeightReductionInfo(PartFirm.CHV, 167),
            new WeightReductionInfo(PartFirm.CHV, 214)
        });
        // Block 24, PartFirm.DDG, fills Engines 120–124, Turbochargers 96–99, Transmissions
        // 120–124 and WeightReductions 96–99. Two V rows with 6 come before three V rows with 8.
        this.Engines.AddRange(new EngineInfo[]
        {
            new EngineInfo(PartFirm.DDG, 425, 3500, CylDisp.V, 6),
            new EngineInfo(PartFirm.DDG, 438, 3600, CylDisp.V, 6),
            new EngineInfo(PartFirm.DDG, 489, 5700, CylDisp.V, 8),
            new EngineInfo(PartFirm.DDG, 536, 6100, CylDisp.V, 8),
            new EngineInfo(PartFirm.DDG, 578, 6400, CylDisp.V, 8)
        });
        // These fill indices 96–99. The last value, 135, is the largest turbocharger value.
        this.Turbochargers.AddRange(new TurbochargerInfo[]
        {
            new TurbochargerInfo(PartFirm.DDG, 57),
            new TurbochargerInfo(PartFirm.DDG, 88),
            new TurbochargerInfo(PartFirm.DDG, 103),
            new TurbochargerInfo(PartFirm.DDG, 135)
        });
        // These fill indices 120–124, with the third argument falling from 415 to 328.
        this.Transmissions.AddRange(new TransmissionInfo[]
        {
            new TransmissionInfo(PartFirm.DDG, 0, 415, 6),
            new TransmissionInfo(PartFirm.DDG, 37, 392, 6),
            new TransmissionInfo(PartFirm.DDG, 63, 373, 6),
            new TransmissionInfo(PartFirm.DDG, 87, 357, 6),
            new TransmissionInfo(PartFirm.DDG, 102, 328, 6)
        });
        // These fill indices 96–99, with values from 69 to 242.
        this.WeightReductions.AddRange(new WeightReductionInfo[]
        {
            new WeightReductionInfo(PartFirm.DDG, 69),
            new WeightReductionInfo(PartFirm.DDG, 108),
            new WeightReductionInfo(PartFirm.DDG, 173),
            new WeightReductionInfo(PartFirm.DDG, 242)
        });
        // Block 25, PartFirm.STM, fills Engines 125–129, Turbochargers 100–103, Transmissions
        // 125–129 and WeightReductions 100–103. Its last engine is the only row with a last
        // argument of 12.
        this.Engines.AddRange(new EngineInfo[]
        {
            new EngineInfo(PartFirm.STM, 445, 4300, CylDisp.V, 8),
            new EngineInfo(PartFirm.STM, 476, 4700, CylDisp.V, 8),
            new EngineInfo(PartFirm.STM, 507, 4900, CylDisp.V, 8),
            new EngineInfo(PartFirm.STM, 525, 5200, CylDisp.V, 8),
            new EngineInfo(PartFirm.STM, 570, 6000, CylDisp.V, 12)
        });
        // These fill indices 100–103, with values from 42 to 128.
        this.Turbochargers.AddRange(new TurbochargerInfo[]
        {
            new TurbochargerInfo(PartFirm.STM, 42),
            new TurbochargerInfo(PartFirm.STM, 63),
            new TurbochargerInfo(PartFirm.STM, 97),
            new TurbochargerInfo(PartFirm.STM, 128)
        });
        // These fill indices 125–129. The last value, 221, is the smallest third argument among
        // transmissions.
        this.Transmissions.AddRange(new TransmissionInfo[]
        {
            new TransmissionInfo(PartFirm.STM, 0, 328, 6),
            new TransmissionInfo(PartFirm.STM, 31, 302, 6),
            new TransmissionInfo(PartFirm.STM, 57, 286, 6),
            new TransmissionInfo(PartFirm.STM, 83, 262, 6),
            new TransmissionInfo(PartFirm.STM, 114, 221, 6)
        });
        // These fill indices 100–103, with values from 94 to 253.
        this.WeightReductions.AddRange(new WeightReductionInfo[]
        {
            new WeightReductionInfo(PartFirm.STM, 94),
            new WeightReductionInfo(PartFirm.STM, 145),
            new WeightReductionInfo(PartFirm.STM, 189),
            new WeightReductionInfo(PartFirm.STM, 253)
        });
        // The final block, 26, under PartFirm.NSN, fills Engines 130–134, Turbochargers 104–107,
        // Transmissions 130–134 and WeightReductions 104–107. This brings the totals to 135 and
        // 108, matching the constructor's capacities. Three engines share 3800, and the last, 634,
        // is the highest engine value.
        this.Engines.AddRange(new EngineInfo[]
        {
            new EngineInfo(PartFirm.NSN, 480, 3800, CylDisp.V, 6),
            new EngineInfo(PartFirm.NSN, 514, 3800, CylDisp.V, 6),
            new EngineInfo(PartFirm.NSN, 547, 3800, CylDisp.V, 6),
            new EngineInfo(PartFirm.NSN, 581, 4200, CylDisp.V, 8),
            new EngineInfo(PartFirm.NSN, 634, 4800, CylDisp.V, 8)
        });
        // These fill the last turbocharger indices, 104–107, with values from 37 to 116.
        this.Turbochargers.AddRange(new TurbochargerInfo[]
        {
            new TurbochargerInfo(PartFirm.NSN, 37),
            new TurbochargerInfo(PartFirm.NSN, 54),
            new TurbochargerInfo(PartFirm.NSN, 89),
            new TurbochargerInfo(PartFirm.NSN, 116)
        });
        // These fill the last transmission indices, 130–134, with the third argument falling from
        // 346 to 265.
        this.Transmissions.AddRange(new TransmissionInfo[]
        {
            new TransmissionInfo(PartFirm.NSN, 0, 346, 6),
            new TransmissionInfo(PartFirm.NSN, 31, 324, 6),
            new TransmissionInfo(PartFirm.NSN, 57, 305, 6),
            new TransmissionInfo(PartFirm.NSN, 83, 283, 6),
            new TransmissionInfo(PartFirm.NSN, 99, 265, 6)
        });
        // These fill the last weight-reduction indices, 104–107, with values from 83 to 197.
        this.WeightReductions.AddRange(new WeightReductionInfo[]
        {
            new WeightReductionInfo(PartFirm.NSN, 83),
            new WeightReductionInfo(PartFirm.NSN, 117),
            new WeightReductionInfo(PartFirm.NSN, 158),
            new WeightReductionInfo(PartFirm.NSN, 197)
        });
    }
}
