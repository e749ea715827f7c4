CREATE PROCEDURE [dbo].[SelectCoachingSinteticoUsuarioSelsara]
    @IdUsuario INT,
    @IdEmpresa INT,
    @IdPromotor VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataFim DATETIME
AS
BEGIN
    -- Per person coached, the company's coaching evaluations (901) received in the period (@DataInicio
    -- to @DataFim) and their average grade, narrowed by the promoter, branch and regional lists.
    SELECT AV.Nome AS Usuario, FI.Nome AS Filial, R.Nome AS Regional, COUNT(A.Id) AS Coachings, AVG(A.Nota) AS NotaMedia
    FROM [dbo].[Avaliacao] A
    INNER JOIN [dbo].[Usuario] AV ON AV.Id = A.IdAvaliado
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = A.IdFilial
    LEFT JOIN [dbo].[Regional] R ON R.Id = A.IdRegional
    WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1 AND A.IdTipoAvaliacao = 901
      AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataFim AS DATE)
      AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(A.IdAvaliado AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(A.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdRegional, '') = '' OR CHARINDEX(',' + CAST(A.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0)
    GROUP BY AV.Nome, FI.Nome, R.Nome
    ORDER BY AV.Nome
END
