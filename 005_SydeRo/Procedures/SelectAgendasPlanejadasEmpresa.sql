CREATE PROCEDURE [dbo].[SelectAgendasPlanejadasEmpresa]
    @IdEmpresa INT,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdUsuario VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Store visits planned in the period (the stores of each active agenda day of the company's
    -- users), counted per day (dd/MM/yyyy); the filial and user lists (ids joined by commas, NULL
    -- for all) narrow them by the agenda's user.
    SELECT CONVERT(VARCHAR(10), CAST(AG.DataReferencia AS DATE), 103) AS DataReferencia, 'Planejadas' AS Titulo,
           CAST(COUNT(*) AS DECIMAL(18, 0)) AS Valor
    FROM [dbo].[Agenda] AG
    INNER JOIN [dbo].[Usuario] U ON U.Id = AG.IdUsuario
    INNER JOIN [dbo].[UsuarioClienteAgenda] UCA ON UCA.IdAgenda = AG.Id AND UCA.Ativo = 1
    INNER JOIN [dbo].[UsuarioCliente] UC ON UC.Id = UCA.IdUsuarioCliente
    WHERE U.IdEmpresa = @IdEmpresa
      AND AG.Ativo = 1
      AND CAST(AG.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdUsuario IS NULL OR ',' + @IdUsuario + ',' LIKE '%,' + CAST(AG.IdUsuario AS VARCHAR(10)) + ',%')
      AND (@IdFilial IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] UF WHERE UF.IdUsuario = AG.IdUsuario AND UF.Ativo = 1
                                        AND ',' + @IdFilial + ',' LIKE '%,' + CAST(UF.IdFilial AS VARCHAR(10)) + ',%'))
    GROUP BY CAST(AG.DataReferencia AS DATE)
    ORDER BY CAST(AG.DataReferencia AS DATE)
END
