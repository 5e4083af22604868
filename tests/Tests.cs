/*
 * Tests the reader against two.png beside the test assembly: found barcodes and their positions,
 * rejection of a bad index and a missing file, and the AxHost wrapper without a live control.
 */
using System;
using System.IO;
using System.Windows.Forms;
using AxCyraNo;
using CyraNo;
using Xunit;

public class Tests
{
    static readonly string Image = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "two.png");

    [Fact]
    public void ReaderFindsBothBarcodesOfAnImage()
    {
        ZenmeroBarcodeReader reader = new ZenmeroBarcodeReader();
        reader.ReadBarcodes(Image);
        Assert.Equal(2, reader.GetCount());
        Assert.Equal("QR-Code", reader.GetBarcodeType(0));
        Assert.Equal("CyraNo QR", reader.GetBarcodeValue(0));
        // The QR code's box is checked exactly, running from 36,36 to 120,120, which makes an
        // 84-pixel square.
        Assert.Equal(new[] { 36, 36, 120, 120 }, new[] { reader.GetBarcodeLeft(0), reader.GetBarcodeTop(0), reader.GetBarcodeRight(0), reader.GetBarcodeBottom(0) });
        Assert.Equal("CODE-128", reader.GetBarcodeType(1));
        Assert.Equal("ZEN-0042", reader.GetBarcodeValue(1));
        // Only the Code-128 left and right edges are checked, and only within ranges, since top
        // and bottom are not asserted.
        Assert.InRange(reader.GetBarcodeLeft(1), 170, 200);
        Assert.InRange(reader.GetBarcodeRight(1), 600, 630);
    }

    [Fact]
    public void ReaderRejectsAnIndexPastTheCountAndAMissingFile()
    {
        ZenmeroBarcodeReader reader = new ZenmeroBarcodeReader();
        reader.RegMe("ABC-123");
        reader.ReadBarcodes(Image);
        Assert.Throws<ArgumentException>(() => reader.GetBarcodeValue(2));
        Assert.Throws<FileNotFoundException>(() => reader.ReadBarcodes(Image + ".missing"));
        // After the failed read the count is 0, so the earlier two results do not survive a failed
        // ReadBarcodes.
        Assert.Equal(0, reader.GetCount());
    }

    [Fact]
    public void ControlWithoutAnActiveXInstanceThrows()
    {
        // The control is never sited or created, so ocx stays null and Ocx throws before any COM
        // call.
        using (AxZenmeroBarcodeReader control = new AxZenmeroBarcodeReader())
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => control.ReadBarcodes(Image));
    }
}
