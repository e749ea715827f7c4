CREATE PROCEDURE [dbo].[SelectLeadsPorTipoOrigem]
    @IdEmpresa INT,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdUsuario VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The company's active leads received in the period, counted per origin, by origin name.
    SELECT F.Nome, COUNT(*) AS Qtde
    FROM [dbo].[Lead] L
    INNER JOIN [dbo].[TipoOrigemLead] F ON F.Id = L.IdTipoOrigemLead
    WHERE L.IdEmpresa = @IdEmpresa
      AND L.Ativo = 1
      AND CAST(L.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdUsuario IS NULL OR ',' + @IdUsuario + ',' LIKE '%,' + CAST(L.IdUsuario AS VARCHAR(10)) + ',%')
      AND (@IdFilial IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] UF WHERE UF.IdUsuario = L.IdUsuario AND UF.Ativo = 1
                                        AND ',' + @IdFilial + ',' LIKE '%,' + CAST(UF.IdFilial AS VARCHAR(10)) + ',%'))
    GROUP BY F.Nome
    ORDER BY F.Nome
END
