CREATE PROCEDURE [dbo].[SelectCheckOutForaRaioEmpresa]
    @IdEmpresa INT,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdUsuario VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The check-outs of the period's visits by the company's users, counted inside the store's
    -- radius (location status Aderente, 2000) and outside it (any other or none).
    SELECT CASE WHEN AC.IdTipoStatusLocalizacaoOut = 2000 THEN 'Dentro do raio' ELSE 'Fora do raio' END AS Titulo,
           COUNT(*) AS Valor
    FROM [dbo].[AvaliacaoCliente] AC
    INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
    WHERE A.IdEmpresa = @IdEmpresa
      AND A.Ativo = 1
      AND AC.Ativo = 1
      AND CAST(AC.CheckIn AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdUsuario IS NULL OR ',' + @IdUsuario + ',' LIKE '%,' + CAST(A.IdExecutor AS VARCHAR(10)) + ',%')
      AND (@IdFilial IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] UF WHERE UF.IdUsuario = A.IdExecutor AND UF.Ativo = 1
                                        AND ',' + @IdFilial + ',' LIKE '%,' + CAST(UF.IdFilial AS VARCHAR(10)) + ',%'))
    GROUP BY CASE WHEN AC.IdTipoStatusLocalizacaoOut = 2000 THEN 'Dentro do raio' ELSE 'Fora do raio' END
    ORDER BY 1
END
