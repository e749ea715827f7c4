CREATE PROCEDURE [dbo].[SelectLeadsPorMes]
    @IdEmpresa INT,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdUsuario VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The company's active leads received in the period, counted per month (MM/yyyy); the
    -- filial and user lists (ids joined by commas, NULL for all) narrow them by the lead's user.
    SELECT FORMAT(MIN(L.DataInclusao), 'MM/yyyy') AS Mes, 'Leads' AS Titulo, CAST(COUNT(*) AS DECIMAL(18, 0)) AS Qtde
    FROM [dbo].[Lead] L
    WHERE L.IdEmpresa = @IdEmpresa
      AND L.Ativo = 1
      AND CAST(L.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdUsuario IS NULL OR ',' + @IdUsuario + ',' LIKE '%,' + CAST(L.IdUsuario AS VARCHAR(10)) + ',%')
      AND (@IdFilial IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] UF WHERE UF.IdUsuario = L.IdUsuario AND UF.Ativo = 1
                                        AND ',' + @IdFilial + ',' LIKE '%,' + CAST(UF.IdFilial AS VARCHAR(10)) + ',%'))
    GROUP BY YEAR(L.DataInclusao), MONTH(L.DataInclusao)
    ORDER BY YEAR(L.DataInclusao), MONTH(L.DataInclusao)
END
