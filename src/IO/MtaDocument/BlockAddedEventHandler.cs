namespace AkteImporter.IO.MtaDocument
{
    using System;

    /// <summary>
    /// Ereignis-EventHandler, welches hinzugefügt wird, sobald ein Wert des MTA hinzugefügt wird.
    /// </summary>
    /// <remarks>
    /// Die EventHandler Methode erhält drei Parameter: <br/>
    /// 1. Startposition des Blocks: int <br/>
    /// 2. Länge des Datenblocks: int <br/>
    /// 3. Hinzugefügter Wert: string
    /// </remarks>
    /// <param name="startPosition">Startposition des Datenblocks</param>
    /// <param name="blockLength">Laenge des Datenblocks</param>
    /// <param name="valueAdded">Hinzugefügter Wert</param>
    public delegate void BlockAddedEventHandler(int startPosition, int blockLength, string valueAdded);
}
