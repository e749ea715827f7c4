CREATE PROCEDURE [dbo].[SelectClienteDocumento]
    @IdEmpresa INT,
    @IdCliente INT
AS
BEGIN
    -- The active documents of the company's client, one file name per row, oldest first.
    SELECT CD.IdCliente, D.Arquivo AS Documento
    FROM [dbo].[ClienteDocumento] CD
    INNER JOIN [dbo].[Documento] D ON D.Id = CD.IdDocumento
    INNER JOIN [dbo].[Cliente] C ON C.Id = CD.IdCliente
    WHERE CD.IdCliente = @IdCliente
      AND C.IdEmpresa = @IdEmpresa
      AND CD.Ativo = 1
      AND D.Ativo = 1
    ORDER BY CD.Id
END
