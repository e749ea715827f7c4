CREATE PROCEDURE [dbo].[SelectLeadsPorUsuario]
    @IdEmpresa INT,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdUsuario VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The company's active leads received in the period, counted per user, by user name.
    SELECT U.Nome, 'Leads' AS Titulo, CAST(COUNT(*) AS DECIMAL(18, 0)) AS Qtde
    FROM [dbo].[Lead] L
    INNER JOIN [dbo].[Usuario] U ON U.Id = L.IdUsuario
    WHERE L.IdEmpresa = @IdEmpresa
      AND L.Ativo = 1
      AND CAST(L.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdUsuario IS NULL OR ',' + @IdUsuario + ',' LIKE '%,' + CAST(L.IdUsuario AS VARCHAR(10)) + ',%')
      AND (@IdFilial IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] UF WHERE UF.IdUsuario = L.IdUsuario AND UF.Ativo = 1
                                        AND ',' + @IdFilial + ',' LIKE '%,' + CAST(UF.IdFilial AS VARCHAR(10)) + ',%'))
    GROUP BY U.Id, U.Nome
    ORDER BY U.Nome
END
