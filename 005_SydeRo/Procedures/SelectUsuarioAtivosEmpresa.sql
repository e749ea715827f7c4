CREATE PROCEDURE [dbo].[SelectUsuarioAtivosEmpresa]
    @IdEmpresa INT,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdUsuarioLogado INT,
    @IdUsuario VARCHAR(MAX) = NULL
AS
BEGIN
    -- The company's active users counted per current cargo (an active cargo link with no end),
    -- by cargo name; the filial and user lists (ids joined by commas, NULL for all) narrow them.
    SELECT C.Nome AS Cargo, COUNT(DISTINCT U.Id) AS QtdeUsuario
    FROM [dbo].[Usuario] U
    INNER JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
    INNER JOIN [dbo].[Cargo] C ON C.Id = UC.IdCargo
    WHERE U.IdEmpresa = @IdEmpresa
      AND U.Ativo = 1
      AND (@IdUsuario IS NULL OR ',' + @IdUsuario + ',' LIKE '%,' + CAST(U.Id AS VARCHAR(10)) + ',%')
      AND (@IdFilial IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] UF WHERE UF.IdUsuario = U.Id AND UF.Ativo = 1
                                        AND ',' + @IdFilial + ',' LIKE '%,' + CAST(UF.IdFilial AS VARCHAR(10)) + ',%'))
    GROUP BY C.Id, C.Nome
    ORDER BY C.Nome
END
