CREATE PROCEDURE [dbo].[SelectLojasNaoVisitadas]
    @IdEmpresa INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdRede VARCHAR(MAX) = NULL,
    @IdBandeira VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @IdUsuario INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The active stores in the portfolio of the company's users that nobody visited in the period
    -- (no check-in there), once each, by name.
    -- The lists (ids joined by commas, NULL for all) narrow the stores by their id, bandeira and
    -- the bandeira's rede, and the users by diretoria, regional, filial, cargo and id.
    SELECT DISTINCT C.Nome AS Cliente
    FROM [dbo].[UsuarioCliente] UC
    INNER JOIN [dbo].[Usuario] U ON U.Id = UC.IdUsuario
    INNER JOIN [dbo].[Cliente] C ON C.Id = UC.IdCliente
    LEFT JOIN [dbo].[Bandeira] B ON B.Id = C.IdBandeira
    WHERE U.IdEmpresa = @IdEmpresa
      AND UC.Ativo = 1
      AND C.Ativo = 1
      AND NOT EXISTS (SELECT 1 FROM [dbo].[AvaliacaoCliente] AC
                      INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
                      WHERE AC.IdCliente = C.Id AND AC.Ativo = 1 AND A.Ativo = 1
                        AND CAST(AC.CheckIn AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE))
      AND (@IdCliente IS NULL OR ',' + @IdCliente + ',' LIKE '%,' + CAST(C.Id AS VARCHAR(10)) + ',%')
      AND (@IdBandeira IS NULL OR ',' + @IdBandeira + ',' LIKE '%,' + CAST(C.IdBandeira AS VARCHAR(10)) + ',%')
      AND (@IdRede IS NULL OR ',' + @IdRede + ',' LIKE '%,' + CAST(B.IdRede AS VARCHAR(10)) + ',%')
      AND (@IdDiretoria IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioDiretoria] X WHERE X.IdUsuario = UC.IdUsuario AND X.Ativo = 1
                                   AND ',' + @IdDiretoria + ',' LIKE '%,' + CAST(X.IdDiretoria AS VARCHAR(10)) + ',%'))
      AND (@IdRegional IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = UC.IdUsuario AND X.Ativo = 1
                                   AND ',' + @IdRegional + ',' LIKE '%,' + CAST(X.IdRegional AS VARCHAR(10)) + ',%'))
      AND (@IdFilial IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] X WHERE X.IdUsuario = UC.IdUsuario AND X.Ativo = 1
                                   AND ',' + @IdFilial + ',' LIKE '%,' + CAST(X.IdFilial AS VARCHAR(10)) + ',%'))
      AND (@IdCargo IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] X WHERE X.IdUsuario = UC.IdUsuario AND X.Ativo = 1
                                   AND ',' + @IdCargo + ',' LIKE '%,' + CAST(X.IdCargo AS VARCHAR(10)) + ',%'))
      AND (@IdUsuarios IS NULL OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(UC.IdUsuario AS VARCHAR(10)) + ',%')
    ORDER BY C.Nome
END
