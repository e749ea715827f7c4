CREATE PROCEDURE [dbo].[SelectRespostaFacilitiesCronogramaTarefaNotificacao]
    @IdEmpresa INT
AS
BEGIN
    -- How many of the company's schedule task answers still wait for an approval.
    SELECT COUNT(R.Id) AS Qtde
    FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R
    WHERE R.IdEmpresa = @IdEmpresa AND R.Ativo = 1
      AND NOT EXISTS (SELECT 1 FROM [dbo].[RespostaFacilitiesCronogramaTarefasAprovacao] P
                      WHERE P.IdRespostaFacilitiesCronogramaTarefas = R.Id)
END
