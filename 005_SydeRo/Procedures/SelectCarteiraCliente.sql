CREATE PROCEDURE [dbo].[SelectCarteiraCliente]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- The active clients of the company in the user's wallet, by name, with banner and network.
    SELECT C.Id, C.Codigo, C.Nome, C.RazaoSocial, C.CNPJ, C.Latitude, C.Longitude, C.IdTipoCliente, C.IdEmpresa,
           ISNULL(C.IdBandeira, 0) AS IdBandeira, B.Nome AS Bandeira, R.Nome AS Rede, C.Ativo, C.DataInclusao
    FROM [dbo].[UsuarioCliente] UC
    INNER JOIN [dbo].[Cliente] C ON C.Id = UC.IdCliente
    LEFT JOIN [dbo].[Bandeira] B ON B.Id = C.IdBandeira
    LEFT JOIN [dbo].[Rede] R ON R.Id = B.IdRede
    WHERE UC.IdUsuario = @IdUsuario
      AND UC.Ativo = 1
      AND C.IdEmpresa = @IdEmpresa
      AND C.Ativo = 1
    ORDER BY C.Nome
END
