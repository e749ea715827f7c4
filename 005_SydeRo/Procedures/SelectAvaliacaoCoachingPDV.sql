CREATE PROCEDURE [dbo].[SelectAvaliacaoCoachingPDV]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdDiretor VARCHAR(MAX) = NULL,
    @IdGerenteRegional VARCHAR(MAX) = NULL,
    @IdGerenteFilial VARCHAR(MAX) = NULL,
    @IdSupervisor VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Per client (point of sale), the company's coaching evaluations (901) made there in the period and
    -- their average visit grade, narrowed by the hierarchy lists (an empty list: all).
    SELECT C.Id AS IdCliente, C.Codigo, C.Nome AS Cliente, COUNT(DISTINCT A.Id) AS Coachings, AVG(AC.Nota) AS NotaMedia
    FROM [dbo].[Avaliacao] A
    INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
    INNER JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1 AND A.IdTipoAvaliacao = 901
      AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdDiretoria, '') = '' OR CHARINDEX(',' + CAST(A.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0)
      AND (ISNULL(@IdRegional, '') = '' OR CHARINDEX(',' + CAST(A.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0)
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(A.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdDiretor, '') = '' OR CHARINDEX(',' + CAST(A.IdDiretor AS VARCHAR(10)) + ',', ',' + @IdDiretor + ',') > 0)
      AND (ISNULL(@IdGerenteRegional, '') = '' OR CHARINDEX(',' + CAST(A.IdGerenteRegional AS VARCHAR(10)) + ',', ',' + @IdGerenteRegional + ',') > 0)
      AND (ISNULL(@IdGerenteFilial, '') = '' OR CHARINDEX(',' + CAST(A.IdGerenteFilial AS VARCHAR(10)) + ',', ',' + @IdGerenteFilial + ',') > 0)
      AND (ISNULL(@IdSupervisor, '') = '' OR CHARINDEX(',' + CAST(A.IdSupervisor AS VARCHAR(10)) + ',', ',' + @IdSupervisor + ',') > 0)
      AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(A.IdPromotor AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)
    GROUP BY C.Id, C.Codigo, C.Nome
    ORDER BY C.Nome
END
