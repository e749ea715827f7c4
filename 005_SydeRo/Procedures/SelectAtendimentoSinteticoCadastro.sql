CREATE PROCEDURE [dbo].[SelectAtendimentoSinteticoCadastro]
    @IdAtendimento INT
AS
BEGIN
    -- The registration (AtendimentoCadastro) of the person served in one service.
    SELECT C.Id, C.Nome, C.Documento, U.Nome AS Usuario, C.DataRealizacao
    FROM [dbo].[Atendimento] AT
    INNER JOIN [dbo].[AtendimentoCadastro] C ON C.Id = AT.IdAtendimentoCadastro
    LEFT JOIN [dbo].[Usuario] U ON U.Id = C.IdUsuario
    WHERE AT.Id = @IdAtendimento
END
