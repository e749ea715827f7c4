CREATE PROCEDURE [dbo].[Select_Qtde_Semana_PDV]
    @IdUsuario INT
AS
BEGIN
    -- How many times the user answered each form for each client this week (weeks as DATEDIFF
    -- counts them), with the form's type.
    SELECT COUNT(DISTINCT AC.Id) AS Qtde, F.IdTipoFormulario, F.Id AS IdFormulario, AC.IdCliente
    FROM [dbo].[Avaliacao] A
    INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id
    INNER JOIN [dbo].[AvaliacaoClienteQuestionario] ACQ ON ACQ.IdAvaliacaoCliente = AC.Id
    INNER JOIN [dbo].[Questionario] Q ON Q.Id = ACQ.IdQuestionario
    INNER JOIN [dbo].[Formulario] F ON F.Id = Q.IdFormulario
    WHERE A.IdExecutor = @IdUsuario
      AND A.Ativo = 1
      AND AC.Ativo = 1
      AND ACQ.Ativo = 1
      AND DATEDIFF(WEEK, A.DataRealizacao, GETDATE()) = 0
    GROUP BY F.IdTipoFormulario, F.Id, AC.IdCliente
    ORDER BY F.Id, AC.IdCliente
END
